/*
 * Provides insert, update, delete, save and read operations on TNurseaffairData entities, one at a
 * time or as EntityList batches, by forwarding each call to a new TNurseaffairRules used through
 * the ITNurseaffairRules interface. Every operation except GetByNurseaffairName comes in two
 * forms: one without a database selector and one taking a nullable otherConnectionStringIndex that
 * is passed through unchanged, so the rules layer alone picks the connection. Reads can be
 * filtered by a where clause and ordered either by a bool-and-context pair or by an orderBy string
 * with caller-supplied sqlText. Any exception is rethrown as a LogonException holding the original
 * message and inner exception.
 */
using System;
using IBusinessRules;
using BusinessRules;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Unlike the other facades, this one inherits SystemFramework.NewCommon.BusinessFacadeBase
    /// rather than MarshalByRefObject directly, and it declares no constructor, so C# supplies a
    /// public parameterless one.
    /// </summary>
    public class TNurseaffairFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(EntityData.His.Common.TNurseaffairData entity)
        {
            try
            {
                // Each method constructs its own TNurseaffairRules, so changing the concrete rules
                // class means editing every method in this class.
                ITNurseaffairRules rules = new TNurseaffairRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every catch here wraps with the same message and keeps ex as inner exception, so
                // a LogonException thrown by the rules layer arrives nested inside another one.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 增加一个实体(主数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>0：成功，-1：失败</returns>
        public int Insert(EntityData.His.Common.TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // A null otherConnectionStringIndex is forwarded as null; the facade substitutes
                // no default index.
                return rules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量增加(主数据库)
        /// </summary>
        /// <param name="list"></param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch form returns nothing, so unlike the single-entity Insert there is no int
                // result; a failure shows up only as a LogonException.
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 多条数据库（主、省、市）十万级数据量插入方法;otherConnectionStringIndex 1为主数据库，2为省数据库
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch insert with the connection index forwarded unchanged; how the rows are
                // written to that database is up to the rules layer.
                rules.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(EntityData.His.Common.TNurseaffairData entity)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // The int from rules.Update is returned without change.
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改一个实体(主数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>0：成功，-1：失败</returns>
        public int Update(EntityData.His.Common.TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // No range check happens here: passing 2 forwards 2, and passing null forwards
                // null.
                return rules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量修改(主数据库)
        /// </summary>
        /// <param name="list"></param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch update with no return value, like the other batch methods.
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量修改(主数据库)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Neither the list nor the index is checked here; an empty or null list goes
                // straight to the rules layer.
                rules.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一个实体(主数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>0：成功，-1：失败</returns>
        public int Delete(string nurseaffairid)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Deletes by the nurseaffairid key string; the entity overloads below take a whole
                // TNurseaffairData instead.
                return rules.Delete(nurseaffairid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一个实体(主数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>0：成功，-1：失败</returns>
        public int Delete(string nurseaffairid, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Key-based delete with the connection index forwarded as given.
                return rules.Delete(nurseaffairid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(EntityData.His.Common.TNurseaffairData entity)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Entity-based delete; which of the entity's fields identify the row is decided in
                // TNurseaffairRules.
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一个实体(主数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>0：成功，-1：失败</returns>
        public int Delete(EntityData.His.Common.TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // This overload and Delete(string, int?) are told apart only by the first
                // argument's type, so a call passing a literal null first is ambiguous and does
                // not compile.
                return rules.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量删除(主数据库)
        /// </summary>
        /// <param name="list"></param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch delete with no return value; the list is forwarded unchanged.
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量删除(主数据库)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch delete with the connection index forwarded as well.
                rules.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="entity"></param>
        public void Save(EntityData.His.Common.TNurseaffairData entity)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Save returns nothing, unlike Insert and Update, which return an int; what it
                // writes is decided by the rules layer's Save.
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存一个实体(主数据库)
        /// </summary>
        /// <param name="entity"></param>
        public void Save(EntityData.His.Common.TNurseaffairData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Single-entity save with the connection index passed through unchanged.
                rules.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量保存(主数据库)
        /// </summary>
        /// <param name="list"></param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch save; an empty list is forwarded without any check in the facade.
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }
        /// <summary>
        /// 批量保存(主数据库)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                // Batch save with the connection index forwarded as well.
                rules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的数据(主数据库)
        /// </summary>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> GetAll()
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                 // Returns the list produced by the rules layer's parameterless GetAll to the
                 // caller as is.
                 return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的数据(主数据库)
        /// </summary>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                 // Same read with the connection index passed through, null included.
                 return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的数据(主数据库)
        /// </summary>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                 // A (bool, string) call binds here and a (string, string) call binds to the
                 // orderBy/sqlText overload below, so the argument types alone decide which
                 // ordering scheme is used.
                 return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的数据(主数据库)
        /// </summary>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                 // Ordered read with the connection index forwarded as well.
                 return rules.GetAll(isOrderBy, context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的数据(主数据库)
        /// </summary>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                 // orderBy and sqlText are handed to the rules layer verbatim; the facade builds
                 // no SQL itself.
                 return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的数据(主数据库)
        /// </summary>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
                 // Same as the orderBy/sqlText read, with the connection index added.
                 return rules.GetAll(orderBy, sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>EntityList</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> Get(string whereClause)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // whereClause is passed through as text without change, so it must already be in
				 // the form TNurseaffairRules.Get expects.
				 return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        /// <returns>EntityList</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Filtered read with the connection index forwarded unchanged.
				 return rules.Get(whereClause,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>EntityList</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Combines the where clause with the bool-and-context ordering pair.
				 return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        /// <returns>EntityList</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Where clause and bool-and-context ordering, plus the connection index.
				 return rules.Get(whereClause, isOrderBy, context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>EntityList</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Combines the where clause with the orderBy/sqlText pair; all three strings go
				 // through in order.
				 return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">1为主数据库，2为省数据库；</param>
        /// <returns>EntityList</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.TNurseaffairData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // The fullest read form: where clause, orderBy, sqlText and connection index, all
				 // forwarded unchanged.
				 return rules.Get(whereClause, orderBy, sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得指定键的实体
        /// </summary>	
        public EntityData.His.Common.TNurseaffairData GetByPrimaryKey(string nurseaffairid)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Returns a single TNurseaffairData; what comes back when no row matches the key
				 // is decided by the rules layer.
				 return  rules.GetByPrimaryKey(nurseaffairid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得指定键的实体
        /// </summary>	
        public EntityData.His.Common.TNurseaffairData GetByPrimaryKey(string nurseaffairid, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Key lookup with the connection index forwarded as given.
				 return  rules.GetByPrimaryKey(nurseaffairid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得指定键的实体
        /// </summary>	
        public EntityData.His.Common.TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // A (string, string) call binds here; to pass only a connection index, use the
				 // (string, int?) overload instead.
				 return  rules.GetByPrimaryKey(nurseaffairid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得指定键的实体
        /// </summary>	
        public EntityData.His.Common.TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 // Key lookup with caller-supplied sqlText and connection index, all forwarded
				 // unchanged.
				 return  rules.GetByPrimaryKey(nurseaffairid, sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up one entity by its name rather than its key, and it is the only read in this
        /// class without an otherConnectionStringIndex overload.
        /// </summary>
        public EntityData.His.Common.TNurseaffairData GetByNurseaffairName(string nurseaffairName)
        {
            try
            {
                ITNurseaffairRules rules = new TNurseaffairRules();
				 return rules.GetByNurseaffairName(nurseaffairName);
            }
            catch (Exception ex)
            {
                // Wrapped the same way as every other method, so a caller cannot tell a
                // missing-name failure from a connection failure by exception type.
                throw new LogonException(ex.Message, ex);
            }
        }        

        
    }
}
