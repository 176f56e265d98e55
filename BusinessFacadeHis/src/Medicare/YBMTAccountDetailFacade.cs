/*
 * Passes create, update, delete, upsert and query requests for YBMTAccountDetailData records to a
 * new YBMTAccountDetailRules object, held through the IYBMTAccountDetailRules interface, and hands
 * back whatever that call returns. Each method builds its own rules object, so the facade keeps no
 * state between calls and its methods can be called in any order. Most operations come in pairs:
 * one form without a connection index, and one that forwards an int? otherConnectionStringIndex
 * unchanged. Every method catches any exception from the rules layer and throws a LogonException
 * built from the caught exception's message and the exception itself, so callers only ever see
 * that one exception type from here.
 */
using System;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;
using IBusinessRules.His.Medicare;
using BusinessRules.His.Medicare;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Derives from BusinessFacadeBase and declares no fields of its own; every public method is a
    /// stateless pass-through to the rules layer, so one instance can serve any number of calls.
    /// </summary>
    public class YBMTAccountDetailFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Insert(YBMTAccountDetailData entity)
        {
            // The catch below takes every exception type, including a LogonException thrown by the
            // rules layer itself, which is then wrapped once more in a new LogonException.
            try
            {
                // A fresh rules object is made on each call and dropped when the method returns,
                // so two callers running at once never share one.
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The count reported by the rules layer is returned as is; the facade adds no
                // check of its own, so a result of zero reaches the caller as an ordinary return
                // value, not as an error.
                return rule.Insert(entity);
            }
            catch (Exception oEx)
            {
                // The caught exception is handed to the new one together with its message, so the
                // wrapping keeps the original cause reachable.
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>影响行数</returns>
        public int Insert(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The index is forwarded unchanged, null included; the choice of connection for a
                // given index, or for null, is made inside the rules layer.
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 增加多个实体
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Insert(EntityList<YBMTAccountDetailData> list)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The whole list goes to the rules layer in one call; if that call fails partway,
                // the facade reports a single wrapped exception and keeps no record of which items
                // were already written.
                rule.Insert(list);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 增加多个实体
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        public void Insert(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Same single call as the list overload above, with the connection index passed
                // through untouched.
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 更改实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(YBMTAccountDetailData entity)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The rules layer decides which row the entity matches; the facade only relays the
                // count it gets back.
                return rule.Update(entity);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 更改实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>影响行数</returns>
        public int Update(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The connection index travels with the entity, so the update runs wherever the
                // rules layer resolves that index to.
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 更改多个实体
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Update(EntityList<YBMTAccountDetailData> list)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The list is handed over whole; the facade does not loop over it, check it for
                // null or empty, or split it up.
                rule.Update(list);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 更新账户信息,并修改申请状态
        /// </summary>
        /// <param name="list"></param>
        /// <param name="applydata"></param>
        /// <param name="OperatorType"></param>
        public void UpdateAccountDetailAndApply(EntityList<YBMTAccountDetailData> list,YBMTApplyData applydata,int OperatorType)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The detail list, the apply record and OperatorType all go to one rules call; the
                // facade opens no transaction of its own, so whether the detail changes and the
                // apply change are stored together depends entirely on that call.
                rule.UpdateAccountDetailAndApply(list, applydata,OperatorType);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// Works like the overload above but also passes a list of YBMTFeeDetailData in the same
        /// rules call, so fee rows travel together with the account details and the apply record.
        /// </summary>
        public void UpdateAccountDetailAndApply(EntityList<YBMTAccountDetailData> list, YBMTApplyData applydata, EntityList<YBMTFeeDetailData> Feedata,int OperatorType)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                rule.UpdateAccountDetailAndApply(list, applydata, Feedata,OperatorType);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 更改多个实体
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        public void Update(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The list and the connection index reach the rules layer in a single call, so
                // every item in the list uses the same connection index.
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mtaccountdetailno"></param>
        /// <returns>影响行数</returns>
        public int Delete(string mtaccountdetailno)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The key string is passed on without any check; a null or empty key reaches the
                // rules layer as is, and the count it returns comes straight back to the caller.
                return rule.Delete(mtaccountdetailno);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mtaccountdetailno"></param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>影响行数</returns>
        public int Delete(string mtaccountdetailno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Deletes by key on the connection chosen by the index; the facade does nothing
                // itself when the key is missing.
                return rule.Delete(mtaccountdetailno, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Delete(YBMTAccountDetailData entity)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Deletes by entity rather than by key string; which of the entity's values pick
                // the row is decided in the rules layer.
                return rule.Delete(entity);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>影响行数</returns>
        public int Delete(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Entity and index are forwarded together; any failure comes back as a
                // LogonException like every other method here.
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 删除多个实体
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Delete(EntityList<YBMTAccountDetailData> list)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The whole list is deleted through one rules call, and the facade returns
                // nothing, so callers learn of a failure only through the wrapped exception.
                rule.Delete(list);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 删除多个实体
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        public void Delete(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // All items in the list share the one connection index given here.
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 如果主键存在则修改，否则增加
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(YBMTAccountDetailData entity)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The choice between inserting and updating is made inside the rules layer, and
                // the facade returns nothing, so a caller that needs to know the result must read
                // the record back, for example through GetByPrimaryKey.
                rule.Save(entity);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 如果主键存在则修改，否则增加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        public void Save(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Upsert on the connection chosen by the index; as with the other Save overloads,
                // nothing is returned.
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 如果主键存在则修改，否则增加
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<YBMTAccountDetailData> list)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The list is passed whole for the rules layer to upsert; the facade makes no
                // insert-or-update decision for any item.
                rule.Save(list);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 如果主键存在则修改，否则增加
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        public void Save(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The list and index go to one rules call, so the whole list is saved against a
                // single connection choice.
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 取得全部
        /// </summary>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> GetAll()
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The list the rules layer builds is returned directly; the facade does not copy,
                // filter or sort it.
                return rule.GetAll();
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 取得全部
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The same read as GetAll(), made on the connection chosen by the index.
                return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 取得全部
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序内容</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // context is forwarded even when isOrderBy is false; how the flag and the text are
                // used is decided in the rules layer.
                return rule.GetAll(isOrderBy, context);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 取得全部
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序内容</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The sort flag, the sort text and the connection index are all passed through
                // unchanged.
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 取得全部
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // orderBy and sqlText go through untouched; the facade neither reads nor alters
                // either string, so how they shape the query is decided in the rules layer.
                return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 取得全部
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Same as the two-string overload above, with the connection index added.
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据Where条件取得实体的一个列表
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> Get(string whereClause)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // whereClause is forwarded verbatim; the facade does not check or change it before
                // the rules layer uses it.
                return rule.Get(whereClause);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据Where条件取得实体的一个列表
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The where text and the connection index go to the rules layer together,
                // unchanged.
                return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 根据Where条件取得实体的一个列表
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序内容</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Filtering and the optional sort are both handled in one rules call; the facade
                // only relays the resulting list.
                return rule.Get(whereClause, isOrderBy, context);

            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据Where条件取得实体的一个列表
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序内容</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // The where text, the sort flag, the sort text and the connection index are all
                // passed through unchanged.
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据Where条件取得实体的一个列表
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // All three strings reach the rules layer as given; the facade does not combine
                // them itself.
                return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据Where条件取得实体的一个列表
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体列表</returns>
        public EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Four-argument form of the call above; the extra connection index is forwarded
                // unchanged.
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据主键取得一个实体
        /// </summary>
        /// <param name="mtaccountdetailno"></param>
        /// <returns>实体</returns>
        public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Whatever the rules layer returns for a key that has no match comes back
                // unchanged; the facade adds no not-found check.
                return rule.GetByPrimaryKey(mtaccountdetailno);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据主键取得一个实体
        /// </summary>
        /// <param name="mtaccountdetailno"></param>
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体</returns>
        public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Key lookup on the connection chosen by the index; the result is returned as the
                // rules layer gives it.
                return rule.GetByPrimaryKey(mtaccountdetailno, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
        /// <summary>
        /// 根据主键取得一个实体
        /// </summary>
        /// <param name="mtaccountdetailno"></param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>实体</returns>
        public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // sqlText is passed alongside the key without being read or altered by the facade.
                return rule.GetByPrimaryKey(mtaccountdetailno, sqlText);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }

        /// <summary>
        /// 根据主键取得一个实体
        /// </summary>
        /// <param name="mtaccountdetailno"></param>
        /// <param name="sqlText">SQL语句</param>		
        /// <param name="otherConnectionStringIndex">使用其它的连接字符串的Index</param>
        /// <returns>实体</returns>
        public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTAccountDetailRules rule = new YBMTAccountDetailRules();
                // Key, SQL text and connection index are forwarded together, in the same order the
                // facade receives them.
                return rule.GetByPrimaryKey(mtaccountdetailno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception oEx)
            {
                throw new LogonException(oEx.Message, oEx);
            }
        }
    }
}
