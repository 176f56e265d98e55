/*
 * Offers insert, update, delete, save and query operations on physiological state definition
 * records, each one for a single entity and for an EntityList, and each in two forms: one for the
 * default database and one taking a nullable connection-string index that selects another
 * database. Every method creates a TPhysiologystateRules, holds it only through the
 * ITPhysiologystateRules interface, calls the same-named member with the same arguments and
 * returns its result. Unlike the DataSet facades, it derives from BusinessFacadeBase. No state is
 * kept, so calls may come in any order. Every exception is rethrown as a LogonException with the
 * original as its inner exception.
 */
using System;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 类 生理状态定义表 的业务处理类(外观模式）
    /// </summary>
    public class TPhysiologystateFacade : BusinessFacadeBase
    {
        #region 插入方法
        /// <summary>
        /// 在本地数据库中新增配置记录
        /// </summary>
        /// <param name="entity">新增记录对象</param>
        /// <returns>受操作影响的记录数</returns>
        public int Insert(TPhysiologystateData entity)
        {
            // Because the local is typed as ITPhysiologystateRules, only interface members are
            // reachable, and only the new expression names the concrete class.
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Wrapping gives callers one exception type to catch, while InnerException keeps
                // the database or rules error for diagnosis.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts into the database chosen by otherConnectionStringIndex; the int result is
        /// whatever count the rules layer returns, passed back without any check.
        /// </summary>
        public int Insert(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 在本地数据库中新增配置记录
        /// </summary>
        /// <param name="list">新增记录列表</param>
        public void Insert(EntityList<TPhysiologystateData> list)
        {
            try
            {
                // The list form returns nothing, so per-entity counts are not visible to the
                // caller, and a failure arrives only as the LogonException below.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中新增配置记录
        /// </summary>
        /// <param name="list">新增记录列表</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        public void Insert(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // The nullable index is forwarded unchanged, so a null reaches the rules layer as
                // null rather than being mapped to a default here.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新方法
        /// <summary>
        /// 在本地数据库中更新配置记录
        /// </summary>
        /// <param name="entity">更新记录对象</param>
        /// <returns>受操作影响的记录数</returns>
        public int Update(TPhysiologystateData entity)
        {
            try
            {
                // The returned count is passed through; a result of zero, meaning nothing matched,
                // is not turned into an error here.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中更新配置记录
        /// </summary>
        /// <param name="entity">更新记录对象</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        /// <returns>受操作影响的记录数</returns>
        public int Update(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Same update, aimed at the database picked by the connection-string index; the
                // count is returned unchanged.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在本地数据库中更新配置记录
        /// </summary>
        /// <param name="list">更新记录列表</param>
        public void Update(EntityList<TPhysiologystateData> list)
        {
            try
            {
                // Whole-list update in the default database, made in one rules call; whether the
                // list is applied as a unit is up to the rules layer.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中更新配置记录
        /// </summary>
        /// <param name="list">更新记录列表</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        public void Update(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // List update against another database; only the added index differs from the
                // overload above.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除方法
         /// <summary>
        /// 在本地数据库中按主键删除配置记录
        /// </summary>
        /// <param name="stateid">生理状态定义表唯一标识</param>
        /// <returns>受操作影响的记录数</returns>
        public int Delete(string stateid)
        {
            try
            {
                // Key-only delete: stateid is forwarded without a null or empty check. Passing a
                // bare null as the argument does not compile, since it fits both this overload and
                // the entity overload; cast it to choose one.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Delete(stateid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中按主键删除配置记录
        /// </summary>
        /// <param name="stateid">生理状态定义表唯一标识</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        /// <returns>受操作影响的记录数</returns>
        public int Delete(string stateid, int? otherConnectionStringIndex)
        {
            try
            {
                // Deletes by key in the database picked by the index and returns the rules layer's
                // count; a bare null as the first argument is ambiguous with the entity overload
                // in the same way.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Delete(stateid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 在本地数据库中按主键删除配置记录
        /// </summary>
        /// <param name="entity">生理状态定义表实体类</param>
        /// <returns>受操作影响的记录数</returns>
        public int Delete(TPhysiologystateData entity)
        {
            try
            {
                // The whole entity is forwarded, and picking its key is left to the rules layer;
                // the int count is returned as received.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中按主键删除配置记录
        /// </summary>
        /// <param name="entity">生理状态定义表实体类</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        /// <returns>受操作影响的记录数</returns>
        public int Delete(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Entity delete on the database picked by the index, with the count passed back
                // unchanged.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在本地数据库中按主键删除配置记录
        /// </summary>
        /// <param name="list">生理状态定义表实体类列表</param>
        public void Delete(EntityList<TPhysiologystateData> list)
        {
            try
            {
                // Forwards the whole list in one rules call; nothing is returned, so only an
                // exception signals failure.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中按主键删除配置记录
        /// </summary>
        /// <param name="list">生理状态定义表实体类列表</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        public void Delete(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // List delete on the database picked by the index; a null index is passed on as
                // null.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 保存方法
        /// <summary>
        /// 在本地数据库中保存实体对应的数据记录
        /// </summary>
        /// <param name="entity">生理状态定义表实体类</param>
        public void Save(TPhysiologystateData entity)
        {
            try
            {
                // Save returns void, unlike Insert and Update, so there is no affected-record
                // count for the caller to check.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 在指定的数据库中保存实体对应的数据记录
        /// </summary>
        /// <param name="entity">生理状态定义表实体类</param>
        /// <param name="otherConnectionStringIndex">指定的数据库在配置文件中的数据库连接字符串的索引</param>
        public void Save(TPhysiologystateData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Saves into the database selected by the index; both arguments pass through as
                // given.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a whole list in the default database with a single call to the rules layer's
        /// Save(list); no count is returned.
        /// </summary>
        public void Save(EntityList<TPhysiologystateData> list)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List save on another database; the index is forwarded as is, including a null.
        /// </summary>
        public void Save(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                iTPhysiologystateRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询方法
        /// <summary>
        /// 从本地数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <returns>实体类</returns>
        public EntityList<TPhysiologystateData> GetAll()
        {
            try
            {
                // Unfiltered read of the default database, returned as the rules layer's
                // EntityList with no further filtering here.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从指定数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类</returns>
        public EntityList<TPhysiologystateData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                // Same read against the database picked by the index.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从本地数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="isOrderBy">是否需要排序（true表示需要，则程序自动使用类名+pkColumn的格式进行排序）</param>
        /// <returns>实体类</returns>
        public EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                // context is passed alongside isOrderBy; the overload below documents it as an
                // entity property name, and its use is decided in the rules layer.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从指定数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="isOrderBy">是否需要排序（true表示需要，则程序自动使用类名+pkColumn的格式进行排序）</param>
        /// <param name="context">实体属性名</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类数据列表</returns>
        public EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                // The ordering flag, context and connection index are forwarded in that order.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按照指定要求排序并从本地数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="orderBy">用于指定排序顺序（要求格式："实体代码" + 指定列排序名）</param>
        /// <param name="sqlText">当orderBy为""或空, 可指定带排序说明的sql表达式）</param>
        /// <returns>实体类数据列表</returns>
        public EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                // orderBy and sqlText are handed on as raw strings, neither checked nor altered
                // here, so building them in the right form is up to the caller.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照指定要求排序并从指定的数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="orderBy">用于指定排序顺序（要求格式："实体代码" + 指定列排序名）</param>
        /// <param name="sqlText">当orderBy为""或空, 可指定带排序说明的sql表达式）</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类数据列表</returns> 
        public EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // Ordered read on another database; both strings and the index pass through
                // unchanged.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照指定条件查询并从本地数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="whereClause">查询条件的where子句含where关键词</param>
        /// <returns>实体类</returns> 
        public EntityList<TPhysiologystateData> Get(string whereClause)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // whereClause goes to the rules layer verbatim, with no check here that it is
                // non-empty.
                return iTPhysiologystateRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照指定条件查询并从本指定的数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="whereClause">查询条件的where子句含where关键词</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类</returns> 
        public EntityList<TPhysiologystateData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                // Filtered read from the database picked by the index.
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                return iTPhysiologystateRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照指定条件查询并从本指定的数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="whereClause">查询条件的where子句含where关键词</param>
        /// <param name="isOrderBy">是否需要排序（true表示需要，则程序自动使用类名+pkColumn的格式进行排序）</param>
        /// <param name="context">实体属性名</param>
        /// <returns>实体类</returns> 
        public EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // Filter plus the automatic ordering flag, run against the default database.
                return iTPhysiologystateRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照指定查询条件和数据源获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="whereClause">查询条件的where子句含where关键词</param>
        /// <param name="isOrderBy">是否需要排序（true表示需要，则程序自动使用类名+pkColumn的格式进行排序）</param>
        /// <param name="context">实体属性名</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类</returns> 
        public EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // Four-argument form: the same filter and ordering, run on the database picked by
                // the index.
                return iTPhysiologystateRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 按照指定条件查询并从本地数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="whereClause">查询条件的where子句含where关键词</param>
        /// <param name="orderBy">用于指定排序顺序（要求格式："实体代码" + 指定列排序名）</param>
        /// <param name="sqlText">当orderBy为""或空, 可指定带排序说明的sql表达式）</param>
        /// <returns>实体类数据列表</returns>     
        public EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // All three strings are forwarded unchanged to the rules layer for the default
                // database.
                return iTPhysiologystateRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照指定条件查询要求并从指定的数据库获取符合要求的, 生理状态定义表 实体类
        /// </summary>
        /// <param name="whereClause">查询条件的where子句含where关键词</param>
        /// <param name="orderBy">用于指定排序顺序（要求格式："实体代码" + 指定列排序名）</param>
        /// <param name="sqlText">当orderBy为""或空, 可指定带排序说明的sql表达式）</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类数据列表</returns>        
        public EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // The same three strings plus the connection index, forwarded to the rules layer
                // in that order.
                return iTPhysiologystateRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 按主键查询
        /// <summary>
        /// 从本地数据库中按主键获取符合条件的 生理状态定义表 实体类
        /// </summary>
        /// <param name="stateid">生理状态定义表唯一标识</param>
        /// <returns>实体类</returns>
        public TPhysiologystateData GetByPrimaryKey(string stateid)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // Returns a single entity rather than a list; what comes back when no row has this
                // key is decided by the rules layer.
                return iTPhysiologystateRules.GetByPrimaryKey(stateid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从指定数据库中按主键获取符合条件的 生理状态定义表 实体类
        /// </summary>
        /// <param name="stateid">生理状态定义表唯一标识</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类</returns>
        public TPhysiologystateData GetByPrimaryKey(string stateid, int? otherConnectionStringIndex)
        {
            try
            {
                 ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // Key lookup on the database chosen by the index. A bare null as the second
                // argument does not compile, since it fits both this overload and the sqlText one.
                return iTPhysiologystateRules.GetByPrimaryKey(stateid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从本地数据库中按主键获取符合条件的 生理状态定义表 实体类
        /// </summary>
        /// <param name="stateid">生理状态定义表唯一标识</param>
        /// <param name="sqlText">可指定带排序说明的sql表达式）</param>
        /// <returns>实体类</returns>
        public TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // The second string is sqlText, not a connection index, so a call with a string
                // argument binds to this overload; a bare null would be ambiguous with the int?
                // form.
                return iTPhysiologystateRules.GetByPrimaryKey(stateid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从指定数据库中按主键获取符合条件的 生理状态定义表 实体类
        /// </summary>
        /// <param name="stateid">生理状态定义表唯一标识</param>
        /// <param name="sqlText">可指定带排序说明的sql表达式）</param>
        /// <param name="otherConnectionStringIndex">指定的数据源在配置文件中对应数据库连接字符串的排列索引</param>
        /// <returns>实体类</returns>
        public TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITPhysiologystateRules iTPhysiologystateRules = new TPhysiologystateRules();
                // Key lookup with sqlText on the database picked by the index; all three arguments
                // pass through unchanged.
                return iTPhysiologystateRules.GetByPrimaryKey(stateid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
