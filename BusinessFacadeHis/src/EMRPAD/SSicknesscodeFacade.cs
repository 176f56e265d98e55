/*
 * Exposes insert, update, delete, save and query operations for SSicknesscodeData records by
 * handing each call to a freshly created SSicknesscodeRules object through the ISSicknesscodeRules
 * interface. Every public method takes the same path: build the rules object, call its overload
 * with the same arguments, and return its result unchanged. Any exception raised on the way is
 * caught and rethrown as a LogonException that carries the original message and the original
 * exception. No fields are kept, so calls share no state here and can be made in any order; every
 * overload that takes otherConnectionStringIndex passes that nullable index straight through.
 */
using System;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls, and each method builds and
    /// drops its own rules object. Overloads come in pairs, one without and one with
    /// otherConnectionStringIndex, and the two members of a pair differ only by that extra
    /// argument.
    /// </summary>
    public class SSicknesscodeFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// 插入单个实体
        /// </summary>
        /// <param name="entity">要插入的数据</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Insert(SSicknesscodeData entity)
        {
            // The catch clause below takes every exception type, including a LogonException
            // already raised by the rules layer, which then ends up wrapped a second time; the
            // underlying cause is the exception handed to the new LogonException.
            try
            {
                // A new rules object is created for each call rather than cached in the facade, so
                // this class carries nothing from one call into the next.
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The count from the rules layer is returned untouched; the facade does not check
                // it, so a 0 reaches the caller as a plain return value and not as an exception.
                return iRule.Insert(entity);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入单个实体
        /// </summary>
        /// <param name="entity">要插入的数据</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Insert(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // otherConnectionStringIndex is forwarded as given, null included; how a null or
                // unknown index is resolved is decided in the rules layer, not here.
                return iRule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入多个实体
        /// </summary>
        /// <param name="list">要插入的数据</param>
        public void Insert(EntityList<SSicknesscodeData> list)
        {
            try
            {
               // Nothing is returned, so the caller learns of a failed batch only through the
               // LogonException thrown from the catch below; a null or empty list is passed on
               // with no check here.
               ISSicknesscodeRules iRule = new SSicknesscodeRules();
               iRule.Insert(list);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入多个实体
        /// </summary>
        /// <param name="list">要插入的数据</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public void Insert(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            try
            {
               ISSicknesscodeRules iRule = new SSicknesscodeRules();
               // The index goes to the rules layer together with the whole list, so it applies to
               // every entity in the batch rather than to each one separately.
               iRule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// 更新单个实体
        /// </summary>
        /// <param name="entity">要更新的数据</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Update(SSicknesscodeData entity)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // As with Insert, the rules layer's result is passed back without any check, so
                // the caller must inspect the returned value to tell an update that matched
                // nothing from one that did.
                return iRule.Update(entity);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 更新单个实体
        /// </summary>
        /// <param name="entity">要更新的数据</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Update(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // A null otherConnectionStringIndex is forwarded unchanged rather than being
                // replaced by a default here.
                return iRule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 更新多个实体
        /// </summary>
        /// <param name="list">要更新的数据</param>
        public void Update(EntityList<SSicknesscodeData> list)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The list is handed over in a single call; whether entities before a failing one
                // stay updated depends on the rules layer, since this method only wraps whatever
                // it throws.
                iRule.Update(list);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 更新多个实体
        /// </summary>
        /// <param name="list">要更新的数据</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public void Update(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Same forwarding as the list overload above, with the connection index added as
                // the last argument.
                iRule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// 删除单个实体
        /// </summary>
        /// <param name="sicknessid">要删除的数据条件</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Delete(String sicknessid)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The key string goes on unchecked, so a null or empty sicknessid reaches the
                // rules layer, and whatever that returns or throws comes back through this method.
                return iRule.Delete(sicknessid);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除单个实体
        /// </summary>
        /// <param name="sicknessid">要删除的数据条件</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Delete(String sicknessid, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The key and the index are forwarded in the same order the rules interface
                // declares them.
                return iRule.Delete(sicknessid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除单个实体
        /// </summary>
        /// <param name="entity">要删除的数据</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Delete(SSicknesscodeData entity)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Delete(String), Delete(SSicknesscodeData) and
                // Delete(EntityList<SSicknesscodeData>) all take reference types, so a call with a
                // literal null is ambiguous among them and will not compile; a cast is needed to
                // pick one.
                return iRule.Delete(entity);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除单个实体
        /// </summary>
        /// <param name="entity">要删除的数据</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        /// <returns>成功返回 1；失败返回 0</returns>
        public int Delete(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The entity is forwarded whole; which of its values the rules layer uses to find
                // the row is not decided here.
                return iRule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除多个实体
        /// </summary>
        /// <param name="list">要删除的数据</param>
        public void Delete(EntityList<SSicknesscodeData> list)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Every failure in the batch surfaces as a single LogonException, because this
                // method has no return value to report a partial result.
                iRule.Delete(list);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除多个实体
        /// </summary>
        /// <param name="list">要删除的数据</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public void Delete(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Matches the list overload above with the connection index passed last.
                iRule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// 保存单个数据
        /// </summary>
        public void Save(SSicknesscodeData entity)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Save gives no return value, so the outcome is visible to the caller only when it
                // fails, as a LogonException from the catch below.
                iRule.Save(entity);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 保存单个数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public void Save(SSicknesscodeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The entity and index are passed on unchanged; no defaulting of a null index
                // happens in the facade.
                iRule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 保存多个数据
        /// </summary>
        public void Save(EntityList<SSicknesscodeData> list)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The whole list goes to the rules layer in one call, so the facade has no
                // per-entity handling or error reporting.
                iRule.Save(list);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 保存多个数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public void Save(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Same forwarding as the list Save above, with the connection index added.
                iRule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        #endregion

        #region GetAll

        public EntityList<SSicknesscodeData> GetAll()
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The list from the rules layer is returned as the same reference, with no
                // filtering, sorting or copying in this method.
                return iRule.GetAll();
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // A null index is forwarded as null; choosing a connection for it is left to the
                // rules layer.
                return iRule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<SSicknesscodeData> GetAll(Boolean isOrderBy, String context)
        {
           try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // A Boolean second argument can match only this overload, so this method and
                // GetAll(String, String) never compete during overload resolution.
                return iRule.GetAll(isOrderBy, context);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
           try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // isOrderBy, context and the index are forwarded in that order without any check
                // on context.
                return iRule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> GetAll(String orderBy, String sqlText)
        {
           try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Passing null as the first argument selects this overload, because null cannot
                // convert to Boolean; for example, GetAll(null, "x") resolves here and not to
                // GetAll(Boolean, String).
                return iRule.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
           try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // orderBy and sqlText go on as raw strings; any error they cause in the rules
                // layer returns as a LogonException.
                return iRule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        #endregion

        #region Get
        public EntityList<SSicknesscodeData> Get(String whereClause)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // whereClause is passed as raw text with no check here, so a malformed clause
                // surfaces only as the LogonException wrapping whatever the rules layer throws.
                return iRule.Get(whereClause);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> Get(String whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Same as Get(String) with the connection index forwarded as the last argument.
                return iRule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // With a Boolean second argument this overload is chosen; with a string or null
                // second argument the call goes to Get(String, String, String) instead.
                return iRule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // All four arguments are forwarded in declared order, with the index last.
                return iRule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // whereClause, orderBy and sqlText are passed on as three separate strings; the
                // facade neither joins nor checks them.
                return iRule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<SSicknesscodeData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Matches the overload above with the connection index added as the fourth
                // argument.
                return iRule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// 主键值获取数据
        /// </summary>
        public SSicknesscodeData GetByPrimaryKey(String sicknessid)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Whatever the rules layer returns for a key that matches no row, null or
                // otherwise, is returned as is; no not-found check is made here.
                return iRule.GetByPrimaryKey(sicknessid);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 主键值获取数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public SSicknesscodeData GetByPrimaryKey(String sicknessid, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // The index is forwarded unchanged, so a lookup can be aimed at another connection
                // without changing the key handling.
                return iRule.GetByPrimaryKey(sicknessid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 主键值获取数据
        /// </summary>
        /// <param name="sqlText">自定义的SQL语句</param>
        public SSicknesscodeData GetByPrimaryKey(String sicknessid, string sqlText)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Calling GetByPrimaryKey(id, null) does not compile, because null converts to
                // both string and int? and neither overload is better; pass (string)null or
                // (int?)null to choose one.
                return iRule.GetByPrimaryKey(sicknessid, sqlText);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 主键值获取数据
        /// </summary>
        /// <param name="sqlText">自定义的SQL语句</param>
        /// <param name="otherConnectionStringIndex">连接字符串的索引</param>
        public SSicknesscodeData GetByPrimaryKey(String sicknessid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ISSicknesscodeRules iRule = new SSicknesscodeRules();
                // Key, custom SQL text and index are forwarded in that order, and the single
                // entity the rules layer returns is handed back unchanged.
                return iRule.GetByPrimaryKey(sicknessid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                 throw new LogonException(exception.Message, exception);
            }
        }

        #endregion
    }
}
