/*
 * Gives callers a single entry point for creating, changing, removing and reading
 * EIdiographrecordData entities, either one at a time or as an EntityList. Each method creates a
 * new EIdiographrecordRules, refers to it only through the IEIdiographrecordRules interface,
 * forwards its arguments unchanged and returns whatever the rules object returns. Every operation
 * except GetByPadRecordNO comes in a pair, where the second form adds an
 * otherConnectionStringIndex that is passed straight on. Nothing is stored between calls, so no
 * call order is required. Every failure reaches the caller as a LogonException whose inner
 * exception is the original.
 */
using System;
using IBusinessRules.His.ErpPad;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ErpPad
{
    ///<summary>
    ///基于PAD的检验录入记录表EIdiographrecordFacade接口文件类
    /// 用于实现处理外界请求的业务逻辑流程。
    ///</summary>
    public class EIdiographrecordFacade : BusinessFacadeBase
    {
        #region 方法
        /// <summary>
        /// 插入Entity到数据库中，并设置Entity为新的CurrentEntity
        /// <para>设置OwnerEntity为CurrentEntity的Owner，OwnerEntity为null则为Current的Owner为null</para>
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Insert(EntityData.His.ErpPad.EIdiographrecordData entity)
        {
            // Creating the rules object and making the insert call are both inside the try, so a
            // failure in either one becomes a LogonException.
            try
            {
                // A new instance per call means no state from an earlier request can affect this
                // one; only IEIdiographrecordRules members are reachable through this variable.
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The affected-row count is returned unchanged; a result of 0 is not turned into
                // an exception, so callers must check the value themselves.
                return rules.Insert(entity);
            }
            catch (System.Exception ex)
            {
                // Rethrowing with ex.Message keeps the text the caller sees, and passing ex as the
                // inner exception keeps the original type and stack trace.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入Entity到数据库中，并设置Entity为新的CurrentEntity
        /// <para>设置OwnerEntity为CurrentEntity的Owner，OwnerEntity为null则为Current的Owner为null</para>
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Insert(EntityData.His.ErpPad.EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The nullable index is forwarded exactly as given, including null; this facade
                // does not decide which connection null or any number selects.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入EntityList到数据库中
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Insert(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // This overload returns nothing, so a caller learns of a failure only through the
                // LogonException; no per-item count is reported for the list.
                rules.Insert(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入EntityList到数据库中
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        public void Insert(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Same as the list insert above, with the connection index passed on untouched.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新对象实体Entity到数据库中
        /// <para>设置OwnerEntity为CurrentEntity的Owner，OwnerEntity为null则为Current的Owner为null</para>
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Update(EntityData.His.ErpPad.EIdiographrecordData entity)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // As with Insert, a count of 0 comes back as a value rather than as an error.
                return rules.Update(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新对象实体Entity到数据库中
        /// <para>设置OwnerEntity为CurrentEntity的Owner，OwnerEntity为null则为Current的Owner为null</para>
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Update(EntityData.His.ErpPad.EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Differs from the single-entity Update above only in forwarding
                // otherConnectionStringIndex.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新对象实体EntityList到数据库中
        /// </summary>
        /// <param name="list">实体</param>
        public void Update(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // No result is returned for the list, so success can only be inferred from the
                // absence of an exception.
                rules.Update(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 更新对象实体EntityList到数据库中
        /// </summary>
        /// <param name="list">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        public void Update(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The list and the index are handed on together in a single call; any split or
                // grouping of the work happens in the rules layer.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除指定主键的记录
        /// </summary>
        /// <param name="idiographrecordid"></param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int  Delete(string idiographrecordid)
        {
            // A bare null argument to Delete would not compile, because it fits the string, entity
            // and list overloads equally well; callers must give it a type.
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The key string is not checked here, so an empty or null key is passed on as it
                // is.
                return rules.Delete(idiographrecordid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除指定主键的记录
        /// </summary>
        /// <param name="idiographrecordid"></param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Delete(string idiographrecordid, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Passing null explicitly is fine in this overload because the first parameter is
                // a string and the second an int?, so a typed key still selects it.
                return rules.Delete(idiographrecordid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除指定实体的记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Delete(EntityData.His.ErpPad.EIdiographrecordData entity)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Deletes using the entity instead of a key string; which of the entity's fields
                // identify the row is up to the rules object.
                return rules.Delete(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除指定实体的记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>返回影响行数：1成功，0失败</returns>
        public int Delete(EntityData.His.ErpPad.EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Identical to the entity Delete above, except that the connection index is
                // forwarded as well.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        
        /// <summary>
        /// 删除指定实体的记录
        /// </summary>
        /// <param name="list">实体</param>
        public void Delete(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Removes the whole list in one rules call and returns no count.
                rules.Delete(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除指定实体的记录
        /// </summary>
        /// <param name="list">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        public void Delete(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The list form combined with a connection index; it still returns nothing.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        
        /// <summary>
        /// 判断对象实体的状态，自动选择调用Insert或Update操作
        /// <para>EntityAction.Create - Insert；EntityAction.Update或EntityAction.Read - Update；EntityAction.Delete - Delete</para>
        /// <para>省略Update，设置OwnerEntity为CurrentEntity的Owner，OwnerEntity为null则为Current的Owner为null</para>
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(EntityData.His.ErpPad.EIdiographrecordData entity)
        {
            // The choice between insert, update and delete, based on the entity's state, is made
            // inside rules.Save; this facade never reads that state itself.
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Because the return type is void, the caller cannot see which of the three
                // actions was taken.
                rules.Save(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断对象实体的状态，自动选择调用Insert或Update操作
        /// <para>EntityAction.Create - Insert；EntityAction.Update或EntityAction.Read - Update；EntityAction.Delete - Delete</para>
        /// <para>省略Update，设置OwnerEntity为CurrentEntity的Owner，OwnerEntity为null则为Current的Owner为null</para>
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        public void Save(EntityData.His.ErpPad.EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The connection-index form of the single-entity Save; the same state-based choice
                // applies.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断对象实体的状态，自动选择调用Insert或Update操作
        /// <para>EntityAction.Create - Insert；EntityAction.Update或EntityAction.Read - Update；EntityAction.Delete - Delete</para>
        /// <para>省略Update</para>
        /// </summary>
        /// <param name="list">实体</param>
        public void Save(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Each entity in the list can carry its own state, so one call may mix inserts,
                // updates and deletes, as selected by the rules object.
                rules.Save(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断对象实体的状态，自动选择调用Insert或Update操作
        /// <para>EntityAction.Create - Insert；EntityAction.Update或EntityAction.Read - Update；EntityAction.Delete - Delete</para>
        /// <para>省略Update</para>
        /// </summary>
        /// <param name="list">实体</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        public void Save(EntityList<EntityData.His.ErpPad.EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The list Save with a connection index, forwarded unchanged.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取全部实体
        /// </summary>
        /// <returns>全部实体的EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> GetAll()
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Returns the rules object's list as it is; the facade neither filters nor sorts
                // it.
                return rules.GetAll();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取全部实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>全部实体的EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Same as GetAll(), with the connection index passed straight through.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取全部实体
        /// </summary>
        /// <param name="isOrderBy">指定是否OrderBy，使用约定(OrderById), true - ASC; false - DESC</param>
        /// <param name="context">OrderBy上下文(OrderBy Context)</param>
        /// <returns>全部实体的EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // isOrderBy and context are handed on without being read; the facade builds no
                // ORDER BY text of its own.
                return rules.GetAll(isOrderBy, context);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取全部实体
        /// </summary>
        /// <param name="isOrderBy">指定是否OrderBy，使用约定, true - ASC; false - DESC</param>
        /// <param name="context">OrderBy上下文</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>全部实体的EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Adds the connection index to the isOrderBy/context form.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取全部实体
        /// </summary>
        /// <param name="orderBy">OrderBy参数(OrderBy Clause)</param>
        /// <param name="sqlText">部分SQL语句(AfterWhere, Without OrderBy Clause)</param>
        /// <returns>全部实体的EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> GetAll(string orderBy, string sqlText) 
        {
            // A call with two strings binds here, while a bool followed by a string binds to the
            // isOrderBy overload, so argument types decide which sorting scheme applies.
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // orderBy comes first and sqlText second, matching the rules call; swapping the
                // two would still compile, because both are strings.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取全部实体
        /// </summary>
        /// <param name="orderBy">OrderBy参数(OrderBy Clause)</param>
        /// <param name="sqlText">部分SQL语句(AfterWhere, Without OrderBy Clause)</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>全部实体的EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex) 
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The three-argument string form; the index must be an int?, or the call will not
                // bind here.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取一部分实体
        /// </summary>
        /// <param name="whereClause">WHERE条件语句(不含"WHERE")</param>
        /// <returns>一部分实体EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> Get(string whereClause)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // whereClause reaches the rules layer exactly as written; the facade adds no
                // keyword, quoting or checks.
                return rules.Get(whereClause);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取一部分实体
        /// </summary>
        /// <param name="whereClause">WHERE条件语句(不含"WHERE")</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>一部分实体EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> Get(string whereClause, int? otherConnectionStringIndex) 
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The filtered read with a connection index; null is passed on unchanged.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取一部分实体
        /// </summary>
        /// <param name="whereClause">WHERE条件语句(不含"WHERE")</param>
        /// <param name="isOrderBy">指定是否OrderBy，使用约定(OrderById), true - ASC; false - DESC</param>
        /// <param name="context">OrderBy上下文(OrderBy Context)</param>
        /// <returns>一部分实体EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // A bool as the second argument selects this overload; a string there selects the
            // orderBy/sqlText one below.
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取一部分实体
        /// </summary>
        /// <param name="whereClause">WHERE条件语句(不含"WHERE")</param>
        /// <param name="isOrderBy">指定是否OrderBy，使用约定, true - ASC; false - DESC</param>
        /// <param name="context">OrderBy上下文</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>一部分实体EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex) 
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Four arguments are forwarded in the same order they were received.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取一部分实体
        /// </summary>
        /// <param name="whereClause">WHERE条件语句(不含"WHERE")</param>
        /// <param name="orderBy">OrderBy参数(OrderBy Clause)</param>
        /// <param name="sqlText">部分SQL语句(AfterWhere, Without OrderBy Clause)</param>
        /// <returns>一部分实体EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> Get(string whereClause, string orderBy, string sqlText) 
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // These are three strings in a row: the first is the where clause, the second
                // orderBy and the third sqlText. A mix-up among them would compile and still be
                // forwarded.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取一部分实体
        /// </summary>
        /// <param name="whereClause">WHERE条件语句(不含"WHERE")</param>
        /// <param name="orderBy">OrderBy参数(OrderBy Clause)</param>
        /// <param name="sqlText">部分SQL语句(AfterWhere, Without OrderBy Clause)</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>一部分实体EntityList</returns>
        public EntityList<EntityData.His.ErpPad.EIdiographrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Same as above, plus the connection index.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取指定主键的一个实体
        /// </summary>
        /// <param name="idiographrecordid"></param>
        /// <returns>一个实体</returns>
        public EntityData.His.ErpPad.EIdiographrecordData GetByPrimaryKey(string idiographrecordid)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Returns a single entity rather than a list; whether a missing key gives null or
                // an error is decided by the rules object, and any error arrives here as a
                // LogonException.
                return rules.GetByPrimaryKey(idiographrecordid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取指定主键的一个实体
        /// </summary>
        /// <param name="idiographrecordid"></param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>一个实体</returns>
        public EntityData.His.ErpPad.EIdiographrecordData GetByPrimaryKey(string idiographrecordid, int? otherConnectionStringIndex) 
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // The key lookup with the connection index forwarded.
                return rules.GetByPrimaryKey(idiographrecordid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取指定主键的一个实体
        /// </summary>
        /// <param name="idiographrecordid"></param>
        /// <param name="sqlText">部分SQL语句</param>
        /// <returns>一个实体</returns>
        public EntityData.His.ErpPad.EIdiographrecordData GetByPrimaryKey(string idiographrecordid, string sqlText) 
        {
            // Passing a literal null as the second argument would be ambiguous between this
            // overload and the int? one, because null converts to both string and int?.
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // sqlText goes through untouched, next to the key.
                return rules.GetByPrimaryKey(idiographrecordid, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取指定主键的一个实体
        /// </summary>
        /// <param name="idiographrecordid"></param>
        /// <param name="sqlText">部分SQL语句</param>
        /// <param name="otherConnectionStringIndex">指定外部数据库的连接字符串集合索引</param>
        /// <returns>一个实体</returns>
        public EntityData.His.ErpPad.EIdiographrecordData GetByPrimaryKey(string idiographrecordid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // Combines the extra SQL text with the connection index; all three values are
                // forwarded in order.
                return rules.GetByPrimaryKey(idiographrecordid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按PAD记录号获取实体
        /// </summary>
        /// <param name="padRecordNO"></param>
        /// <returns>实体的EntityList</returns>
        public EntityList<EIdiographrecordData> GetByPadRecordNO(string padRecordNO)
        {
            // This is the only lookup in this class without an otherConnectionStringIndex
            // overload.
            try
            {
                IEIdiographrecordRules rules = new BusinessRules.His.ErpPad.EIdiographrecordRules();
                // It returns an EntityList rather than one entity, so callers must handle zero
                // matches or several.
                return rules.GetByPadRecordNO(padRecordNO);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
