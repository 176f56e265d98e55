/*
 * Gives callers the full set of inspection-result operations, namely insert, update, delete, save
 * and many query forms, each forwarded to a freshly created HISInspectionResultRules. Nearly every
 * operation comes in a pair: one without and one with a nullable otherConnectionStringIndex, which
 * this facade never reads and passes on unchanged, null included. Entities travel as
 * HISInspectionResultData or EntityList collections. Single-entity Insert, Update and Delete
 * return the rules layer's int, while Save and every list write return nothing. Each method
 * rethrows any failure as a LogonException built from the original message and exception, and no
 * field is kept, so calls share no state.
 */
using System;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using BusinessRules.His.His.Common;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 检验结果实体(HISInspectionResult) facade
    /// </summary>
    public class HISInspectionResultFacade : BusinessFacadeBase
    {
        #region 添加HISInspectionResultData
        /// <summary>
        /// 添加HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <returns>int</returns>
        public int Insert(HISInspectionResultData entity)
        {
            try
            {
                // The local is typed as IHISInspectionResultRules, so the call goes through the
                // interface. Because a new rules object is made per call, nothing carries over
                // from earlier calls on this facade.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Insert(entity);
            }
            catch (Exception objEx)
            {
                // The LogonException reuses the original message and holds the original exception,
                // so callers can still reach the underlying cause. A LogonException thrown by the
                // rules layer is wrapped once more.
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 添加HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>int</returns>
        public int Insert(HISInspectionResultData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // The int returned is the rules layer's value passed straight back. The facade
                // does not read otherConnectionStringIndex, so null is a legal argument as far as
                // this layer goes.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 添加HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        public void Insert(EntityList<HISInspectionResultData> list)
        {
            try
            {
                // The list form returns nothing, so unlike the single-entity Insert no int reaches
                // the caller. The list itself is not checked for null or emptiness here.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Insert(list);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 添加HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        public void Insert(EntityList<HISInspectionResultData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Combines the list form with the connection index, and both values are passed on
                // in the order they arrive.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
        #endregion

        #region 更新HISInspectionResultData

        /// <summary>
        /// 更新HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <returns>int</returns>
        public int Update(HISInspectionResultData entity)
        {
            try
            {
                // Returns the rules layer's int for the update unchanged. The entity is not
                // checked here, so a null entity reaches the rules call as null.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Update(entity);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 更新HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>int</returns>
        public int Update(HISInspectionResultData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Behaves like the Update above except that the connection index is forwarded as
                // well.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 更新HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        public void Update(EntityList<HISInspectionResultData> list)
        {
            try
            {
                // No result is returned for a list update, so per-item outcomes from the rules
                // layer are not passed back to the caller.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Update(list);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 更新HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        public void Update(EntityList<HISInspectionResultData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Pairs the list update with the connection index, forwarding both untouched.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 根据主键删除HISInspectionResultData

        /// <summary>
        /// 根据主键删除HISInspectionResultData
        /// </summary>
        /// <param name="inspection_id">字段,int(11)</param>
        /// <param name="test_item_id">字段,int(11)</param>
        /// <returns>int</returns>
        public int Delete(string inspection_id, string test_item_id)
        {
            try
            {
                // The two key parts are strings even though the documented columns are integers,
                // so they travel as text. Swapping inspection_id and test_item_id still compiles
                // and targets a different record.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Delete(inspection_id, test_item_id);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 根据主键删除HISInspectionResultData
        /// </summary>
        /// <param name="inspection_id">字段,int(11)</param>
        /// <param name="test_item_id">字段,int(11)</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>int</returns>
        public int Delete(string inspection_id, string test_item_id, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // This is the only three-argument Delete, so a call with a bare null third
                // argument binds here and the null goes through as the connection index.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Delete(inspection_id, test_item_id, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 根据主键删除HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <returns>int</returns>
        public int Delete(HISInspectionResultData entity)
        {
            try
            {
                // Deletes by the key held inside the entity instead of by separate key strings.
                // The rules layer's int is returned unchanged.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Delete(entity);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 根据主键删除HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>int</returns>
        public int Delete(HISInspectionResultData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Entity-based delete with the connection index also forwarded.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 根据主键删除HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        public void Delete(EntityList<HISInspectionResultData> list)
        {
            try
            {
                // Returns nothing, so the caller gets no per-item result from deleting a list.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Delete(list);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 根据主键删除HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        public void Delete(EntityList<HISInspectionResultData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // List delete with the connection index, both passed on unchanged.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 保存HISInspectionResultData

        /// <summary>
        /// 保存HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        public void Save(HISInspectionResultData entity)
        {
            try
            {
                // Save returns nothing even for a single entity, unlike Insert and Update. Whether
                // it writes a new row or changes an existing one is left to
                // HISInspectionResultRules.Save.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Save(entity);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 保存HISInspectionResultData
        /// </summary>
        /// <param name="entity">HISInspectionResult实体Data</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        public void Save(HISInspectionResultData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Single-entity save with the connection index forwarded. No result comes back
                // either way.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 保存HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        public void Save(EntityList<HISInspectionResultData> list)
        {
            try
            {
                // Saves the whole list through one rules call. The list is not inspected at this
                // layer.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Save(list);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 保存HISInspectionResultData
        /// </summary>
        /// <param name="list">实体Data集合</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        public void Save(EntityList<HISInspectionResultData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // List save with the connection index, forwarded in the order received.
                IHISInspectionResultRules rule = new HISInspectionResultRules();
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 根据自定义条件查询

        #region 查询全部实体的GetAll()方法

        /// <summary>
        /// 查询HISInspectionResult(HISInspectionResult)实体。
        /// </summary>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> GetAll()
        {
            try
            {
                // Returns the list the rules layer builds. The facade adds no check for an empty
                // or null result.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetAll();
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 查询HISInspectionResult(HISInspectionResult)实体。
        /// </summary>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> GetAll(Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // This is the only one-parameter GetAll, so a call passing a single null binds
                // here as a null connection index.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 带权限过滤查询全部数据的GetAll()方法

        /// <summary>
        /// 带权限过滤查询HISInspectionResult(HISInspectionResult)实体。
        /// </summary>
        /// <param name="isOrderBy">是否排序(默认排序)</param>
        /// <param name="context">上下文</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                // A bool first argument selects this overload over GetAll(string, string).
                // isOrderBy and context reach the rules layer without being interpreted here.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 带权限过滤查询HISInspectionResult(HISInspectionResult)实体。
        /// </summary>
        /// <param name="isOrderBy">是否排序(默认排序)</param>
        /// <param name="context">上下文</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> GetAll(bool isOrderBy, string context, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Permission-filtered form with the connection index added. With three arguments,
                // a bool first argument picks this overload over the string-based one.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 通过外部提供的完整的表达式来查询全部数据的GetAll()方法

        /// <summary>
        /// 通过外部提供的完整的表达式来查询全部数据。
        /// </summary>
        /// <param name="orderBy">外部提供的Order By表达式</param>
        /// <param name="sqlText">外部提供的SELECT语句，用于直接执行获取数据</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                // Two string arguments, including GetAll(null, null), bind here because null
                // converts to string but not to bool. orderBy and sqlText are forwarded verbatim
                // with no checking at this layer.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 通过外部提供的完整的表达式来查询全部数据。
        /// </summary>
        /// <param name="orderBy">外部提供的Order By表达式</param>
        /// <param name="sqlText">外部提供的SELECT语句，用于直接执行获取数据</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> GetAll(string orderBy, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // With three arguments, only this overload and GetAll(bool, string, int?) compete,
                // and a string or null first argument picks this one.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 带where条件的Get()方法

        /// <summary>
        /// 查询HISInspectionResult实体。
        /// </summary>
        /// <param name="whereClause">自定义where条件</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> Get(string whereClause)
        {
            try
            {
                // whereClause is forwarded as raw text. This layer adds no checking or quoting, so
                // the caller supplies the whole condition.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.Get(whereClause);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 查询HISInspectionResult实体。
        /// </summary>
        /// <param name="whereClause">自定义where条件</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> Get(string whereClause, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Same as Get(string) with the connection index passed alongside the where text.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 带权限过滤条件查询HISInspectionResult实体。
        /// </summary>
        /// <param name="whereClause">自定义where条件</param>
        /// <param name="isOrderBy">是否排序(默认为排序)</param>
        /// <param name="context">上下文</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                // The bool in the middle separates this overload from Get(string, string, string),
                // so a call with a literal true or false binds here.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 带权限过滤条件查询HISInspectionResult实体。
        /// </summary>
        /// <param name="whereClause">自定义where条件</param>
        /// <param name="isOrderBy">是否排序(默认为排序)</param>
        /// <param name="context">上下文</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> Get(string whereClause, bool isOrderBy, string context, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Where-clause and permission-filter form with the connection index, all four
                // values forwarded unchanged.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 带指定order by条件，返回符合指定where条件的记录。
        /// </summary>
        /// <param name="whereClause">自定义where条件</param>
        /// <param name="orderBy">外部提供的Order By表达式</param>
        /// <param name="sqlText">外部提供的SELECT语句，用于直接执行获取数据</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                // Three strings select this overload. A call such as Get(w, null, null) also lands
                // here, since null cannot become a bool.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 带指定order by条件，返回符合指定where条件的记录。
        /// </summary>
        /// <param name="whereClause">自定义where条件</param>
        /// <param name="orderBy">外部提供的Order By表达式</param>
        /// <param name="sqlText">外部提供的SELECT语句，用于直接执行获取数据</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>EntityList<HISInspectionResultData></returns>
        public EntityList<HISInspectionResultData> Get(string whereClause, string orderBy, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Four-argument form whose last parameter is the connection index. whereClause,
                // orderBy and sqlText pass through as text with no checks here.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion

        #region 根据主键查询记录的GetByPrimaryKey方法

        /// <summary>
        /// 查询(单表)实体(HISInspectionResult)，根据主键得到检验结果。
        /// </summary>
        /// <param name="inspection_id">字段,int(11)</param>
        /// <param name="test_item_id">字段,int(11)</param>
        /// <returns>HISInspectionResultData</returns>
        public HISInspectionResultData GetByPrimaryKey(string inspection_id, string test_item_id)
        {
            try
            {
                // Returns a single HISInspectionResultData rather than a list. What comes back
                // when no row matches is decided by the rules layer, and this facade adds no null
                // check.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetByPrimaryKey(inspection_id, test_item_id);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 查询(单表)实体(HISInspectionResult)，根据主键得到检验结果。
        /// </summary>
        /// <param name="inspection_id">字段,int(11)</param>
        /// <param name="test_item_id">字段,int(11)</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>HISInspectionResultData</returns>
        public HISInspectionResultData GetByPrimaryKey(string inspection_id, string test_item_id, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // A bare null third argument is ambiguous between this overload and the sqlText
                // overload below, because null converts to both string and int? and neither is
                // better. The compiler rejects such a call, so cast the null to int? or string to
                // choose.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetByPrimaryKey(inspection_id, test_item_id, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 查询(单表)实体(HISInspectionResult)，根据主键得到检验结果。
        /// </summary>
        /// <param name="inspection_id">字段,int(11)</param>
        /// <param name="test_item_id">字段,int(11)</param>
        /// <param name="sqlText">外部提供的SELECT语句，用于直接执行获取数据</param>
        /// <returns>HISInspectionResultData</returns>
        public HISInspectionResultData GetByPrimaryKey(string inspection_id, string test_item_id, string sqlText)
        {
            try
            {
                // sqlText is forwarded alongside the key strings without checking, and the rules
                // layer decides how the two are combined.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetByPrimaryKey(inspection_id, test_item_id, sqlText);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 查询(单表)实体(HISInspectionResult)，根据主键得到检验结果。
        /// </summary>
        /// <param name="inspection_id">字段,int(11)</param>
        /// <param name="test_item_id">字段,int(11)</param>
        /// <param name="sqlText">外部提供的SELECT语句，用于直接执行获取数据</param>
        /// <param name="otherConnectionStringIndex">可变数据库对象名索引号</param>
        /// <returns>HISInspectionResultData</returns>
        public HISInspectionResultData GetByPrimaryKey(string inspection_id, string test_item_id, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                // Takes both the sqlText and the connection index, so none of the three-argument
                // overloads match it. All four values are passed on in order.
                IHISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetByPrimaryKey(inspection_id, test_item_id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        #endregion




        /// <summary>
        /// pid is forwarded as text, and type is an int whose permitted values are not checked at
        /// this layer.
        /// </summary>
        public EntityList<HISInspectionResultData> GetLisData(string pid, int type)
        {
            try
            {
                // Unlike every other method in this class, the local is typed as the concrete
                // HISInspectionResultRules class rather than the interface, so this call resolves
                // against the class's own members.
                HISInspectionResultRules rules = new HISInspectionResultRules();
                return rules.GetLisData(pid, type);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
        #endregion
    }
}
