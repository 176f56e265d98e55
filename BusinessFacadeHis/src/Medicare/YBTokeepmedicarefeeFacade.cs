/*
 * Wraps YBTokeepmedicarefeeRules so callers can insert, update, delete, save and query
 * YBTokeepmedicarefeeData entities, either singly or as an EntityList, and can read several
 * DataSet views keyed by an inpatient ID, a LID or a date range. Each method builds a new rules
 * object, forwards its arguments unchanged and returns whatever the rules layer returns. Most
 * operations come in pairs, where the second form adds a nullable otherConnectionStringIndex that
 * is passed straight through. Any exception raised below is rethrown as a LogonException that
 * holds the original message and the original exception, so callers catch one type from this
 * facade.
 */
using System;
using System.Data;
using EntityData.His.Medicare;
using BusinessRules.His.Medicare;
using IBusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Transactions;



namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// 说明:Facade	
    /// 创建日期：2008-6-23
    /// </summary>
    public class YBTokeepmedicarefeeFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// 新增一条实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Insert(EntityData.His.Medicare.YBTokeepmedicarefeeData entity)
        {
            // As in every method of this class, the catch below only converts the exception type,
            // and no rollback or retry happens at this level.
            try
            {
                // The variable is typed as the IYBTokeepmedicarefeeRules interface, so the calls
                // bind through that interface while the object behind it is
                // YBTokeepmedicarefeeRules.
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The int from the rules layer comes back as is, and the facade does not check it.
                return rules.Insert(entity);
            }
            catch (Exception e)
            {
                // Because e is kept as the inner exception, the original error type and stack
                // trace survive even though the thrown type is LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 新增一条实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Insert(EntityData.His.Medicare.YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // The rules object is built fresh here too, so nothing in this facade remembers
                // the connection index for later calls.
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // otherConnectionStringIndex goes through exactly as given, null included, and the
                // rules layer picks the connection from it.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 新增多条实体对象
        /// </summary>
        /// <param name="list">数据集合列表</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public void Insert(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list)
        {
            try
            {
                // The list overloads return nothing, so the caller learns about a failure only
                // through the exception raised in the catch.
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The whole EntityList is handed over in one call rather than looped over here, so
                // any handling of single items belongs to the rules layer.
                rules.Insert(list);
            }
            catch (Exception e)
            {
                // If the rules layer fails partway through the list, this catch only rethrows, and
                // whether earlier items stay written depends on the rules layer.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 新增多条实体对象
        /// </summary>
        /// <param name="list">数据集合列表</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public void Insert(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // This is the list insert again, with the connection index forwarded untouched for
                // the whole list.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改实体对象的所有字段信息
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Update(EntityData.His.Medicare.YBTokeepmedicarefeeData entity)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Returns the rules layer's int for the single entity without inspecting it, just
                // as Insert does.
                return rules.Update(entity);
            }
            catch (Exception e)
            {
                // Update failures arrive as LogonException with the cause inside, so a caller
                // cannot tell them from insert failures by exception type alone.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改实体对象的所有字段信息
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Update(EntityData.His.Medicare.YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The entity and the nullable index are forwarded in the same order the rules
                // method takes them.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改多条实体对象的所有字段信息
        /// </summary>
        /// <param name="list">数据集合列表</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public void Update(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Like the list inserts, the list update is void, so success is shown only by the
                // absence of an exception.
                rules.Update(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改多条实体对象的所有字段信息
        /// </summary>
        /// <param name="list">数据集合列表</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public void Update(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // One index value applies to the whole list, because the facade passes it once and
                // does not split the list.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据实体对象的主键删除数据库中的此条数据
        /// </summary>
        /// <param name="lid">主键</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Delete(string lid)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Only the key string is passed on, and the facade does not load or check the
                // entity before the delete.
                return rules.Delete(lid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据实体对象的主键删除数据库中的此条数据
        /// </summary>
        /// <param name="lid">主键</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Delete(string lid, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The key and index go through unchanged; an empty or null lid reaches the rules
                // layer as given.
                return rules.Delete(lid, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条实体对象
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Delete(EntityData.His.Medicare.YBTokeepmedicarefeeData entity)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The whole entity is handed over instead of a key string, and the rules layer
                // decides which of its fields identify the row.
                return rules.Delete(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条实体对象
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public int Delete(EntityData.His.Medicare.YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // This is the entity delete with a connection index, and the int result is
                // returned unchanged.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除多条实体对象
        /// </summary>
        /// <param name="list">数据实体列表</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public void Delete(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The list delete is void, so a failure shows up only as the LogonException below.
                rules.Delete(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除多条实体对象
        /// </summary>
        /// <param name="list">数据实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>大于0，数据操作成功；否则失败</returns>
        public void Delete(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The list and index go down together in a single call.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据实体对象保存一条实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void Save(EntityData.His.Medicare.YBTokeepmedicarefeeData entity)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Save returns nothing, so unlike Insert and Update the caller gets no int back,
                // and any choice between inserting and updating is made in the rules layer.
                rules.Save(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据实体对象保存一条实体对象
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        public void Save(EntityData.His.Medicare.YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The single-entity save passes the connection index along without reading it.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据实体对象保存多条实体对象
        /// </summary>
        /// <param name="list">数据集合列表</param>
        public void Save(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Save on a list is one call into the rules layer, so the order in which items are
                // handled is set there.
                rules.Save(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据实体对象保存多条实体对象
        /// </summary>
        /// <param name="list">数据集合列表</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        public void Save(EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The list and index are forwarded as given, and failures come back wrapped like
                // every other method here.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有的实体对象
        /// </summary>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> GetAll()
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // No filter or ordering is added by the facade, so the EntityList comes back
                // exactly as the rules layer builds it.
                return rules.GetAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有的实体对象
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Only the connection index is forwarded, with no filter and no ordering.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有的实体对象
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段及方式</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // isOrderBy and context are forwarded as a pair without checks, so the rules layer
                // decides what context means when isOrderBy is false.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有的实体对象
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段及方式</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // This is the same bool-and-context ordering form with a connection index added at
                // the end.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有的实体对象
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">排序方式</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // This overload differs from the bool form only in taking the ordering as two
                // separate strings, orderBy and sqlText, which pass through unchanged.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取所有的实体对象
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">排序方式</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The two ordering strings and the index are forwarded in the order the rules
                // method declares.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据过滤条件获取实体对象集合
        /// </summary>
        /// <param name="whereClause">SQL语句中的过滤条件(如：where Field1 = 'X' and Field2 = 'X')</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> Get(string whereClause)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The filter string is not altered or checked here, so the caller must supply the
                // complete text the rules layer expects.
                return rules.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据过滤条件获取实体对象集合
        /// </summary>
        /// <param name="whereClause">SQL语句中的过滤条件(如：where Field1 = 'X' and Field2 = 'X')</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The filter and index pass through together, and an empty filter reaches the
                // rules layer unchanged.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据过滤条件获取实体对象集合
        /// </summary>
        /// <param name="whereClause">SQL语句中的过滤条件(如：where Field1 = 'X' and Field2 = 'X')</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段及方式</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Combines a filter with the bool-and-context ordering form used by GetAll.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据过滤条件获取实体对象集合
        /// </summary>
        /// <param name="whereClause">SQL语句中的过滤条件(如：where Field1 = 'X' and Field2 = 'X')</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字段及方式</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Filter, ordering flag, ordering text and index are all forwarded as given in a
                // single call.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据过滤条件获取实体对象集合
        /// </summary>
        /// <param name="whereClause">SQL语句中的过滤条件(如：where Field1 = 'X' and Field2 = 'X')</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">排序方式</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Combines a filter with the orderBy and sqlText pair used by GetAll(string,
                // string).
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据过滤条件获取实体对象集合
        /// </summary>
        /// <param name="whereClause">SQL语句中的过滤条件(如：where Field1 = 'X' and Field2 = 'X')</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">排序方式</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象集合</returns>
        public EntityList<EntityData.His.Medicare.YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // This is the same filter-and-strings form with the connection index appended.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键获取唯一的实体对象
        /// </summary>
        /// <param name="lid">主键</param>
        /// <returns>实体对象</returns>
        public EntityData.His.Medicare.YBTokeepmedicarefeeData GetByPrimaryKey(string lid)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Returns the single entity the rules layer produces for lid, and what comes back
                // when no row matches is decided there.
                return rules.GetByPrimaryKey(lid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键获取唯一的实体对象
        /// </summary>
        /// <param name="lid">主键</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象</returns>
        public EntityData.His.Medicare.YBTokeepmedicarefeeData GetByPrimaryKey(string lid, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The key lookup with an explicit connection index returns the rules layer's
                // entity unchanged.
                return rules.GetByPrimaryKey(lid, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据主键获取唯一的实体对象
        /// </summary>
        /// <param name="lid">主键</param>
        /// <param name="sqlText">特殊查询语句</param>
        /// <returns>实体对象</returns>
        public EntityData.His.Medicare.YBTokeepmedicarefeeData GetByPrimaryKey(string lid, string sqlText)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // The extra sqlText string is forwarded untouched, and the facade neither parses
                // it nor combines it with lid.
                return rules.GetByPrimaryKey(lid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键获取唯一的实体对象
        /// </summary>
        /// <param name="lid">主键</param>
        /// <param name="sqlText">特殊查询语句</param>
        /// <param name="otherConnectionStringIndex">数据库链接串标识</param>
        /// <returns>实体对象</returns>
        public EntityData.His.Medicare.YBTokeepmedicarefeeData GetByPrimaryKey(string lid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                // Key, query text and index go down in the order the rules method takes them.
                return rules.GetByPrimaryKey(lid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This and the next three methods return DataSets rather than entities, have no
        /// connection-index overload, and call the concrete YBTokeepmedicarefeeRules type rather
        /// than the interface.
        /// </summary>
        public DataSet GetInHosInfo(string _InhosID)
        {
            try
            {
                // Declared as the concrete class, so this call binds to YBTokeepmedicarefeeRules
                // itself rather than going through IYBTokeepmedicarefeeRules.
                YBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                return rules.GetInHosInfo(_InhosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes the same _InhosID as GetInHosInfo but calls GetOutHosInfo on the rules layer, so
        /// the two methods return separate DataSets for the same ID.
        /// </summary>
        public DataSet GetOutHosInfo(string _InhosID)
        {
            try
            {
                YBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                return rules.GetOutHosInfo(_InhosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// GetByPrimaryKey returns a YBTokeepmedicarefeeData, but this method returns the rules
        /// layer's DataSet for _LID.
        /// </summary>
        public DataSet GetInfoByLID(string _LID)
        {
            try
            {
                YBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                return rules.GetInfoByLID(_LID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Both DateTime bounds go through unchanged, and the facade does not check that _STARTTIME
        /// comes before _ENDTIME, so a reversed range reaches the rules layer as given.
        /// </summary>
        public DataSet GetInfoToRep(DateTime _STARTTIME, DateTime _ENDTIME)
        {
            try
            {
                YBTokeepmedicarefeeRules rules = new YBTokeepmedicarefeeRules();
                return rules.GetInfoToRep(_STARTTIME, _ENDTIME);
            }
            catch (Exception e)
            {
                // Report failures are wrapped the same way, so they also arrive as LogonException
                // with the cause inside.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
