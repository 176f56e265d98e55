/*
 * Exposes create, update, delete, save, list, filtered and single-record queries and two report
 * queries for CClinicemrqcRecordData rows. Each call builds a new CClinicemrqcRecordRules object
 * and hands it the arguments unchanged. Most operations come in pairs: one plain and one that also
 * takes a nullable otherConnectionStringIndex. That index is forwarded as is, null included, so
 * any choice of connection or transaction is made by the rules layer. The facade keeps no fields,
 * checks no arguments and converts no return values. Every failure, whatever its type, is rethrown
 * as a LogonException whose message equals the original and whose inner exception is the original.
 */
using System;

using SystemFramework.NewCommon;
using BusinessRules.His.ClinicDoctor;
using EntityData.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// CClinicemrqcRecord 病历考核表：
    /// 核考记录
    /// </summary>
    public class CClinicemrqcRecordFacade : BusinessFacadeBase
    {
        #region 一、添加

        /// <summary>
        /// 插入一条完整的病历考核记录的记录
        /// </summary>
        /// <param name="entity">病历考核实体</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Insert(CClinicemrqcRecordData entity)
        {
            try
            {
                // The variable is typed as the ICClinicemrqcRecordRules interface, so only
                // interface members are reachable here. This one new expression is the place to
                // swap in another implementation.
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // The count comes straight from the rules layer. If that layer signals failure by
                // returning -1, the value reaches the caller unchanged; only thrown exceptions are
                // converted, so callers must still test the number.
                return rules.Insert(entity);
            }
            catch (Exception e)
            {
                // Rewrapping gives every error the same type, so a caller that needs the original
                // exception type must look at InnerException.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中插入一条完整的病历考核记录的记录
        /// </summary>
        /// <param name="entity">病历考核实体</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Insert(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // A new rules object is made per call. Any link between several calls that pass
                // the same index therefore has to be kept by the rules layer, not by this facade.
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // otherConnectionStringIndex is passed on without a range or null check; a null is
                // handed to the rules layer to interpret.
                return rules.Insert(entity, otherConnectionStringIndex);

            }
            catch (Exception e)
            {
                // Errors from both the rules constructor and the insert are wrapped here, since
                // both sit inside the try.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 插入多条完整的病历考核记录
        /// </summary>
        /// <param name="list">需要插入的病历考核记录列表</param>
        public void Insert(EntityList<CClinicemrqcRecordData> list)
        {
            try
            {
                // The list overloads return nothing, so the caller learns of failure only through
                // the LogonException, not through a row count.
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // A bare null cannot reach this overload: Insert(null) is ambiguous between the
                // entity and list versions and fails to compile, so a null must first be cast to
                // one type. How an empty list is handled is decided by the rules layer.
                rules.Insert(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        ///事务中插入多条完整的病历考核记录
        /// </summary>
        /// <param name="list">需要插入的病历考核记录列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        public void Insert(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 二、更新

        /// <summary>
        /// 更新一个完整的病历考核记录实体（根据主键）
        /// </summary>
        /// <param name="entity">病历考核实体</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Update(CClinicemrqcRecordData entity)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Per the summary, the row is matched on the primary key held in the entity. The
                // facade does not check that key, so an entity matching no row yields whatever
                // count the rules layer returns.
                return rules.Update(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中更新一个完整的病历考核记录实体（根据主键）
        /// </summary>
        /// <param name="entity">病历考核实体</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Update(CClinicemrqcRecordData entity,int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // This is the same key-based update as the plain overload, with the index added. A
                // value outside the pool's range is not caught here and surfaces only if the rules
                // layer throws.
                return rules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新多条完整的病历考核记录实体（根据主键）
        /// </summary>
        /// <param name="list">需要更新的病历考核实体列表</param>
        public void Update(EntityList<CClinicemrqcRecordData> list)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Unlike the single-entity Update, nothing is returned, so rows not matched by key
                // go unreported at this layer.
                rules.Update(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中更新多条完整的病历考核记录实体（根据主键）
        /// </summary>
        /// <param name="list">需要更新的病历考核实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        public void Update(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Update(list, null) compiles because the list argument picks this overload and
                // null fits int?, so the rules layer receives a null index.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 三、删除

        /// <summary>
        /// 删除病历考核实体（根据主键）
        /// </summary>
        /// <param name="recordid">需删除病历考核记录的主键</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Delete(string recordid)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Deleting by key string needs no loaded entity; a null or empty recordid is
                // passed on unchanged. A bare Delete(null) does not compile, because the string,
                // entity and list overloads all accept null.
                return rules.Delete(recordid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中删除病历考核实体（根据主键）
        /// </summary>
        /// <param name="recordid">需删除病历考核记录的主键</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Delete(string recordid,int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Delete(null, index) is likewise ambiguous between the string, entity and list
                // versions, so the first argument must be cast.
                return rules.Delete(recordid,otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除病历考核实体（根据主键）
        /// </summary>
        /// <param name="entity">需删除病历考核实体</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Delete(CClinicemrqcRecordData entity)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // This overload takes the whole entity, though the summary says the row is chosen
                // by primary key. Which fields the rules layer reads from the entity is not
                // decided here.
                return rules.Delete(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中删除病历考核实体（根据主键）
        /// </summary>
        /// <param name="entity">需删除病历考核实体</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>成功：受影响的行数 失败：-1</returns>
        public int Delete(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Keeps the entity form of Delete available with an index; the entity and index go
                // out exactly as received.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除指定病历考核实体列表中对应多条记录（根据主键）
        /// </summary>
        /// <param name="list">需要删除的病历考核列表</param>
        public void Delete(EntityList<CClinicemrqcRecordData> list)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // The whole list goes to the rules layer in a single call. Whether rows are
                // removed one by one or together is settled there.
                rules.Delete(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中删除指定病历考核实体列表中对应多条记录（根据主键）
        /// </summary>
        /// <param name="list">需要删除的病历考核列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        public void Delete(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // All deletions are sent with the index in one call, so any grouping of them into
                // one transaction happens in the rules layer.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 四、保存

        /// <summary>
        /// 保存病历考核实体（存在该实体则更新否则添加）
        /// </summary>
        /// <param name="entity">病历考核实体</param>
        /// <returns>无</returns>
        public void Save(CClinicemrqcRecordData entity)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Per the summary, the choice between update and insert is made by the rules
                // layer. The facade does no existence check and holds no lock, so two callers
                // saving the same new key at once are not serialised here.
                rules.Save(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中保存病历考核实体（存在该实体则更新否则添加）
        /// </summary>
        /// <param name="entity">病历考核实体</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>无</returns>
        public void Save(CClinicemrqcRecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // The return type is void despite the returns tag, so a caller cannot tell from
                // this call whether an insert or an update took place.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存病历考核(存在该实体则更新否则添加)
        /// </summary>
        /// <param name="list">需要保存的病历考核实体列表</param>
        /// <returns>无</returns>
        public void Save(EntityList<CClinicemrqcRecordData> list)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // A failure partway through the list becomes a single LogonException. The facade
                // reports nothing about which items were already written.
                rules.Save(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中保存病历考核(存在该实体则更新否则添加)
        /// </summary>
        /// <param name="list">需要保存的病历考核实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>无</returns>
        public void Save(EntityList<CClinicemrqcRecordData> list,int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                rules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 五、查询

        #region 5_1、GetAll

        /// <summary>
        /// 获取病历考核表所有的数据(默认按主键排序)
        /// </summary>
        /// <returns>病历考核实体</returns>
        public EntityList<CClinicemrqcRecordData> GetAll()
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Per the summary, ordering by primary key is done in the rules layer. The facade
                // adds no filter or limit of its own and returns the list reference the rules
                // method gave it.
                return rules.GetAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中获取病历考核表所有的数据(默认按主键排序)
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核实体</returns>
        public EntityList<CClinicemrqcRecordData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // GetAll(null) binds to this overload, the only one-argument GetAll, so the null
                // reaches the rules layer as the index.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取病历考核表所有的数据(指定是否按上下文进行排序，若按上下文，则需指定排序的上下文,若指否，则按主键进行排序)
        /// </summary>
        /// <param name="isOrderBy">是否按上下文排序</param>
        /// <param name="context">上下文属性</param>
        /// <returns>病历考核列表</returns>
        public EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Per the summary, context matters only when isOrderBy is true. Both values are
                // passed on as given, so an unused context is simply carried along.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取病历考核表所有的数据(指定是否按上下文进行排序，若按上下文，则需指定排序的上下文,若指否，则按主键进行排序)
        /// </summary>
        /// <param name="isOrderBy">是否按上下文排序</param>
        /// <param name="context">上下文属性</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核列表</returns>
        public EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Because the first parameter is a bool, a true or false first argument can only
                // match this three-argument GetAll, so a null index binds without a cast.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取病历考核实体列表中所有数据（若指定排序字段则按指定是否按上下文排序否则按主键排序）
        /// </summary>
        /// <param name="orderBy">上下文排序字段</param>
        /// <param name="sqlText">当不使用存储过程时的sql</param>
        /// <returns>病历考核实体列表</returns>
        public EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // GetAll(null, null) binds to this string-and-string overload, because the bool
                // overload cannot take null. Both values then reach the rules layer as null.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取病历考核实体列表中所有数据（若指定排序字段则按指定是否按上下文排序否则按主键排序）
        /// </summary>
        /// <param name="orderBy">上下文排序字段</param>
        /// <param name="sqlText">当不使用存储过程时的sql</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核实体列表</returns>
        public EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // sqlText is forwarded exactly as written; how it combines with orderBy and the
                // index is settled in the rules layer.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 5_2、Get

        /// <summary>
        /// 获取指定病历考核实体列表中所有数据
        /// </summary>
        /// <param name="whereClause">条件字符串（string.format ("Where CHARGENO = {0}",entity.Chargeno)）</param>
        /// <returns>病历考核实体列表</returns>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // whereClause is handed on unchanged and, per the summary, includes the Where
                // keyword itself. For example, string.Format("Where CHARGENO = {0}", 5) gives
                // Where CHARGENO = 5. The facade adds nothing to it.
                return rules.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中获取指定病历考核实体列表中所有数据
        /// </summary>
        /// <param name="whereClause">条件字符串（string.format ("Where CHARGENO = {0}",entity.Chargeno)）</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核实体列表</returns>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Get(clause, null) binds here, as this is the only two-argument Get.
                return rules.Get(whereClause,otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取满足条件的病历考核实体列表中所有数据(若isOrderBy为false则context需指定排序条件，若为true则按主键排序)
        /// </summary>
        /// <param name="whereClause">条件字符串（string.format ("Where CHARGENO = {0}",entity.Chargeno)）</param>
        /// <param name="isOrderBy">是否排序标志</param>
        /// <param name="context">上下文属性</param>
        /// <returns>病历考核列表</returns>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // isOrderBy is a plain bool, so Get(clause, null, ctx) cannot bind here and goes
                // to the three-string overload instead.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中获取满足条件的病历考核实体列表中所有数据(若isOrderBy为false则context需指定排序条件，若为true则按主键排序)
        /// </summary>
        /// <param name="whereClause">条件字符串（string.format ("Where CHARGENO = {0}",entity.Chargeno)）</param>
        /// <param name="isOrderBy">是否排序标志</param>
        /// <param name="context">上下文属性</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核列表</returns>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取病历考核实体列表中所有满足自定义的where 字句记录（若指定排序字段则按指定是否按上下文排序否则按主键排序）
        /// </summary>
        /// <param name="whereClause">条件字符串（string.format ("Where CHARGENO = {0}",entity.Chargeno)）</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">当不使用存储过程时的sql</param>
        /// <returns>病历考核实体列表</returns>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // With three strings in a row, arguments are matched only by position. Passing
                // orderBy and sqlText in the wrong order still compiles and reaches the rules
                // layer swapped.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中获取病历考核实体列表中所有满足自定义的where 字句记录（若指定排序字段则按指定是否按上下文排序否则按主键排序）
        /// </summary>
        /// <param name="whereClause">条件字符串（string.format ("Where CHARGENO = {0}",entity.Chargeno)）</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">当不使用存储过程时的sql</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核实体列表</returns>
        public EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // This is the widest Get: filter, order, custom SQL and index all pass through in
                // one call, and the facade applies none of them itself.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 5_3、GetByPrimaryKey

        /// <summary>
        /// 获取指定主键的病历考核记录，如果没有对应记录则返回NULL
        /// </summary>
        /// <param name="recordid">需查询病历考核记录的主键</param>
        /// <returns>病历考核实体</returns>
        public CClinicemrqcRecordData GetByPrimaryKey(string recordid)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Per the summary, a missing record gives null rather than an exception. The
                // facade passes that null through, so callers must check the result before use.
                return rules.GetByPrimaryKey(recordid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中获取指定主键的病历考核记录，如果没有对应记录则返回NULL
        /// </summary>
        /// <param name="recordid">需查询病历考核记录的主键</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核实体</returns>
        public CClinicemrqcRecordData GetByPrimaryKey(string recordid, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // GetByPrimaryKey(key, null) does not compile, because both this overload and the
                // sqlText overload accept null as the second argument. Cast the null to int? or to
                // string.
                return rules.GetByPrimaryKey(recordid,otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取指定主键的病历考核记录，如果没有对应记录则返回NULL
        /// </summary>
        /// <param name="recordid">需查询病历考核记录的主键</param>
        /// <param name="sqlText">当不使用存储过程时的sql</param>
        /// <returns>病历考核实体</returns>
        public CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Per its parameter note, sqlText is the SQL used when no stored procedure is
                // used; the facade passes it on as is.
                return rules.GetByPrimaryKey(recordid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 事务中获取指定主键的病历考核记录，如果没有对应记录则返回NULL
        /// </summary>
        /// <param name="recordid">需查询病历考核记录的主键</param>
        /// <param name="sqlText">当不使用存储过程时的sql</param>
        /// <param name="otherConnectionStringIndex">数据库连接池中对应的索引</param>
        /// <returns>病历考核实体</returns>
        public CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // This is the only three-argument GetByPrimaryKey, so a null sqlText or a null
                // index binds here without a cast.
                return rules.GetByPrimaryKey(recordid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
        #region 5_4、其他查询方法

        #region 报表方法查询

        /// <summary>
        /// 返回满足条件的报表数据集
        /// </summary>
        /// <param name="findType">需查询的类别</param>
        /// <param name="Office">科室编码</param>
        /// <param name="Doctor">医生编码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public DataSet GetReportData(int findType, string Office, string Doctor, string startDate, string endDate)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // The dates travel as strings, so their format must be whatever the rules layer
                // parses. The facade converts nothing, and the accepted values of findType are
                // also defined there.
                return rules.GetReportData(findType, Office, Doctor, startDate, endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 返回质控报表数据集
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public DataSet FindQcWork(string startDate, string endDate)
        {
            try
            {
                ICClinicemrqcRecordRules rules = new CClinicemrqcRecordRules();
                // Returns the raw DataSet from the rules layer rather than an entity list, so
                // callers read its tables and columns by name.
                return rules.FindQcWork(startDate,endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
        #endregion

    }
}
