/*
 * Wraps a GoodsPhotoRules object, reached through the IGoodsPhotoRules interface, behind typed
 * methods that insert, update, delete, save and read GoodsPhotoData entities, singly or as an
 * EntityList. Each method returns the rules result unchanged. Every operation comes in two
 * overloads, and the second adds a nullable otherConnectionStringIndex that is forwarded as given,
 * null included. Each method builds its own rules instance, so the facade holds no state and the
 * calls need no order. Any exception, from the rules constructor or from the call, comes back as a
 * LogonException that carries the original message and holds the original as its inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using BusinessFacade.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;

/*
 * 类名                ：GoodsPhotoFacade
 *
 * 功能描述        ：业务实体GoodsPhotoFacade的Facade类。
 */

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// GoodsPhotoFacade的Facade类。
    /// 完成事务的提交，数据的验证。
    /// </summary>
    public class GoodsPhotoFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entity">实体类实例</param>
        /// <returns>操作记录数</returns>
        public int Insert(GoodsPhotoData entity)
        {
            // The int count comes straight from rules.Insert; the facade does not compare it with
            // an expected value, so any count, including 0, is returned as a normal result.
            try
            {
                // Declaring the local as IGoodsPhotoRules limits each method to members of that
                // interface; only the new expression names the concrete class.
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
		        // Every exception is rewrapped, so callers see only LogonException and must read
		        // InnerException to tell one underlying failure from another.
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entity">实体类实例</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>操作记录数</returns>
        public int Insert(GoodsPhotoData entity, System.Int32? otherConnectionStringIndex)
        {
            // The nullable index goes through unchanged; what null or a given index selects is
            // decided inside the rules layer, not here.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // Apart from the index, this overload behaves the same as the one above, including
                // the rewrapping of failures.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 插入一批实体类记录
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Insert(EntityList<GoodsPhotoData> list)
        {
            try
            {
                // List writes return nothing, so unlike the single-entity Insert there is no count
                // for the caller to check.
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 插入一批实体类记录
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        public void Insert(EntityList<GoodsPhotoData> list, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // An empty or null list is passed on without a check; the outcome depends on the
                // rules implementation.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        ///  <param name="entity">实体类实例</param>
        /// <returns>操作记录数</returns>
        public int Update(GoodsPhotoData entity)
        {
            // Update follows the same steps as Insert: a new rules object for each call, and the
            // count passed back as it is.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // A null entity is not rejected here; it is passed to rules.Update like any other
                // value.
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        ///  <param name="entity">实体类实例</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>操作记录数</returns>
        public int Update(GoodsPhotoData entity, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // The facade keeps no index between calls, so a caller that wants several calls to
                // use the same connection index must pass it to each one.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 更新一批实体类记录
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Update(EntityList<GoodsPhotoData> list)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // Batch update returns void, so the only sign of success is that no LogonException
                // is thrown.
                rules.Update(list);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 更新一批实体类记录
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        public void Update(EntityList<GoodsPhotoData> list, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // Nothing here splits or reorders the list; it reaches the rules layer as the
                // caller built it.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="goodsphotono">主键Id:goodsphotono</param>
        /// <returns>操作记录数</returns>
        public int Delete(string goodsphotono)
        {
            // Delete has three forms, by key string, by entity and by list, each with an index
            // twin; all six forward to the rules overload with the matching parameters.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.Delete(goodsphotono);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="goodsphotono">主键Id:goodsphotono</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>操作记录数</returns>
        public int Delete(string goodsphotono, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // The key string is not trimmed or null-checked here, so an empty or null key
                // reaches rules.Delete as it is.
                return rules.Delete(goodsphotono, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">实体类实例，应只初始化主键属性，如有其他属性被初始化，将被忽略</param>
        /// <returns>操作记录数</returns>
        public int Delete(GoodsPhotoData entity)
        {
            try
            {
                // When deleting by entity, the whole object is forwarded, and picking out its key
                // is left to the rules layer.
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">实体类实例，应只初始化主键属性，如有其他属性被初始化，将被忽略</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>操作记录数</returns>
        public int Delete(GoodsPhotoData entity, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // Both entity deletes return the rules' count unchanged; a 0 is not turned into an
                // error here.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除一批记录
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Delete(EntityList<GoodsPhotoData> list)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // A list delete passes the EntityList as one argument, so any failure surfaces as
                // one LogonException for the whole call.
                rules.Delete(list);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除一批记录
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        public void Delete(EntityList<GoodsPhotoData> list, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // As with the other batch methods, there is no return value to inspect.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 存一条记录：如果已经存在则更新，没有则插入
        /// </summary>
        /// <param name="entity">实体类</param>
        public void Save(GoodsPhotoData entity)
        {
            try
            {
                // Save leaves the choice between insert and update to rules.Save; the facade does
                // no lookup of its own before calling it.
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 存一条记录：如果已经存在则更新，没有则插入
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        public void Save(GoodsPhotoData entity, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // Save returns void even for a single entity, so, unlike Insert and Update, it
                // reports no row count.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 存一批记录：如果已经存在则更新，没有则插入
        /// </summary>
        /// <param name="list">实体类列表</param>
        public void Save(EntityList<GoodsPhotoData> list)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // Saving a list forwards it in one call; the facade neither loops over the items
                // nor calls Insert or Update itself.
                rules.Save(list);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 存一批记录：如果已经存在则更新，没有则插入
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        public void Save(EntityList<GoodsPhotoData> list, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // This is the last write overload; every read below follows the same create,
                // forward and rewrap steps and returns an EntityList or a single GoodsPhotoData.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取得所有的实体基本类型记录
        /// </summary>
        /// <returns>DataSetList</returns>
        public EntityList<GoodsPhotoData> GetAll()
        {
            // GetAll with no arguments reads through the rules' parameterless GetAll, and the list
            // it returns, empty or not, goes back unchanged.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // If the read fails, the caller gets no partial list, because the thrown
                // LogonException takes the place of any return value.
                return rules.GetAll();
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取得所有的实体基本类型记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>DataSetList</returns>
        public EntityList<GoodsPhotoData> GetAll(System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // A null index here is forwarded as null to the rules overload that takes an
                // index, which is a different call from the parameterless GetAll above.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录-e.g GetAll(false,"companyCode desc")
        /// 或 GetAll(true,"companyCode desc")
        /// 1 = true
        /// 0 = false
        /// </summary>
        /// <param name="isOrderBy">是否为OrderBy context</param>
        /// <param name="context">语句</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> GetAll(bool isOrderBy,string context)
        {
            // isOrderBy and context travel together to the rules layer, and how context is read
            // for each flag value is decided there.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录-e.g GetAll(false,"companyCode desc")
        /// 或 GetAll(true,"companyCode desc")
        /// 1 = true
        /// 0 = false
        /// </summary>
        /// <param name="isOrderBy">是否为OrderBy context</param>
        /// <param name="context">语句</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> GetAll(bool isOrderBy, string context, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // All three arguments keep their order, so the flag still comes before context
                // when the index is added.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录
        /// </summary>
        /// <param name="orderBy">orderBy 语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> GetAll(string orderBy, string sqlText)
        {
            // Both string overloads take orderBy first and sqlText second; since both are strings,
            // swapping them still compiles, so argument order needs care at call sites.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录
        /// </summary>
        /// <param name="orderBy">orderBy 语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> GetAll(string orderBy, string sqlText, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // The strings are forwarded as received; this layer does not alter them.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录
        /// </summary>
        /// <param name="whereClause">where区语句</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> Get(string whereClause)
        {
            // Get is the filtered counterpart of GetAll: every Get overload takes whereClause as
            // its first argument and otherwise matches a GetAll overload.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录
        /// </summary>
        /// <param name="whereClause">where区语句</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> Get(string whereClause, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // whereClause is not checked for null or empty before it is forwarded.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录-e.g Get("storageNo='A'",false,"companyCode desc")
        /// 或 Get("storageNo='A'",true,"companyCode desc")
        /// 1 = true
        /// 0 = false
        /// </summary>
        /// <param name="whereClause">搜索条件</param>
        /// <param name="isOrderBy">是否为OrderBy context</param>
        /// <param name="context">语句</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> Get(string whereClause, bool isOrderBy,string context)
        {
            // With three arguments, the bool in second place selects this overload over
            // Get(string, string, string), which takes orderBy in that position instead.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录-e.g Get("storageNo='A'",false,"companyCode desc")
        /// 或 Get("storageNo='A'",true,"companyCode desc")
        /// 1 = true
        /// 0 = false
        /// </summary>
        /// <param name="whereClause">搜索条件</param>
        /// <param name="isOrderBy">是否为OrderBy context</param>
        /// <param name="context">语句</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> Get(string whereClause, bool isOrderBy, string context, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // The index is appended last, after context, in the same position as in the rules
                // call.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录
        /// </summary>
        /// <param name="whereClause">搜索条件</param>
        /// <param name="orderBy">orderBy 语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText)
        {
            // This overload takes three strings in a row, so passing them in another order still
            // compiles and reaches this same overload.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 从数据库中取满足附加条件的记录
        /// </summary>
        /// <param name="whereClause">搜索条件</param>
        /// <param name="orderBy">orderBy 语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>结果集</returns>
        public EntityList<GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // The four-argument form only adds the nullable index and is otherwise the same as
                // the form above.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据主键取得单条记录
        /// </summary>
        /// <param name="goodsphotono">主键Id</param>
        /// <returns>实体基本类型</returns>
        public GoodsPhotoData GetByPrimaryKey(string goodsphotono)
        {
            // A single GoodsPhotoData is returned as the rules layer gives it; the facade adds no
            // not-found handling, so whatever the rules return for a missing key reaches the
            // caller.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.GetByPrimaryKey(goodsphotono);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据主键取得单条记录
        /// </summary>
        /// <param name="goodsphotono">主键Id</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>实体基本类型</returns>
        public GoodsPhotoData GetByPrimaryKey(string goodsphotono, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // A call such as GetByPrimaryKey(key, null) with a literal null is ambiguous
                // between this overload and the string sqlText one, so callers need a typed null
                // or a cast.
                return rules.GetByPrimaryKey(goodsphotono, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据主键取得单条记录
        /// </summary>
        /// <param name="goodsphotono">主键Id</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>实体基本类型</returns>
        public GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText)
        {
            // sqlText is forwarded next to the key, and how the rules layer combines them is not
            // decided here.
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                return rules.GetByPrimaryKey(goodsphotono, sqlText);
            }
            catch (Exception ex)
            {
		        throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据主键取得单条记录
        /// </summary>
        /// <param name="goodsphotono">主键Id</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">不同于缺省数据库连接的数据库连接索引</param>
        /// <returns>实体基本类型</returns>
        public GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText, System.Int32? otherConnectionStringIndex)
        {
            try
            {
                IGoodsPhotoRules rules = new GoodsPhotoRules();
                // This is the last forwarding method; like the rest it shares no state with the
                // others, so none has to be called first.
                return rules.GetByPrimaryKey(goodsphotono, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
		        // The original exception stays reachable as InnerException, while the new
		        // LogonException's stack trace begins in this method.
		        throw new LogonException(ex.Message,ex);
            }
        }

        #region 类构造函数
        /// <summary>
        /// 类构造函数
        /// </summary>
        public GoodsPhotoFacade()
        {
        }
        #endregion
    }
}
