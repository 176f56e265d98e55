/*
 * Exposes create, read, update, delete and save operations for MMAttachmentinfo records to callers
 * above the business-rules layer, plus two reads that return an attachment's binary content. Every
 * public method builds a fresh MMAttachmentinfoRules object, forwards its arguments unchanged, and
 * returns whatever that call returns, so the class holds no fields and no state is shared between
 * calls. Each method comes in a pair: one without otherConnectionStringIndex and one that passes
 * that nullable index through untouched. Any exception raised inside a method, including one from
 * building the rules object, is caught and rethrown as a LogonException that carries the original
 * as its inner exception.
 */
using System;
using IBusinessRules.His.MedicalMaterialFull;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.MedicalMaterialFull
{
   /// <summary>
   /// [功能摘要] MMAttachmentinfo业务外观层业务处理
   /// </summary>
   public class MMAttachmentinfoFacade : SystemFramework.NewCommon.BusinessFacadeBase		
   {
        /// <summary>
        /// 向MMAttachmentinfo表中插入一行记录.
        /// </summary>
        /// <param name="entity">MMAttachmentinfo实体数据.</param>
        /// <returns>插入的记录数.</returns>
        /// <para>插入成功返回 "正整数".</para>
        /// <para>插入失败返回 "小于0的整数".</para>
        public int Insert(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity)
        {
            // The try block also encloses construction of the rules object, so a failure while
            // creating it is wrapped the same way as a failure in the Insert call itself.
            try
            {
                // A new rules instance is created on every call and is never stored, so two calls,
                // even on the same facade, never share a rules object or anything it may cache.
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules(); 
                // The count is returned exactly as the rules layer produced it; the facade neither
                // checks its sign nor turns a negative value into an exception, so callers must
                // test the result themselves.
                return rules.Insert(entity);	
            }
            catch(Exception ex)
            {				
                // Every exception type is converted here, even one that is already a
                // LogonException, so a caller that needs the original type or stack trace must
                // read InnerException; the new exception copies only the message text.
                throw new LogonException(ex.Message,ex);		
            }
        }
        /// <summary>
        /// 向MMAttachmentinfo表中插入一行记录.
        /// </summary>
        /// <param name="entity">MMAttachmentinfo实体数据.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>插入的记录数.</returns>
        /// <para>插入成功返回 "正整数".</para>
        /// <para>插入失败返回 "小于0的整数".</para>
        public int Insert(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity, int? otherConnectionStringIndex)
        {
            // Same wrapping as the single-argument Insert; the only difference is the extra
            // connection index handed to the rules layer.
            try
            {
                // Typed as the IMMAttachmentinfoRules interface, so only members declared on that
                // interface can be called through this variable.
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // otherConnectionStringIndex is forwarded as given, including null; the facade
                // applies no default and does no range check, so any meaning of null or of an
                // out-of-range index is decided by the rules layer.
                return rules.Insert(entity, otherConnectionStringIndex);	
            }
            catch(Exception ex)
            {				
                throw new LogonException(ex.Message,ex);		
            }
        }
        /// <summary>
        /// 批量向MMAttachmentinfo表中插入数据，为了使插入获得成功,请在调用层层使用事务处理.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <returns>空.</returns>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list)
        {
            // This overload returns nothing, so success is signalled only by the absence of an
            // exception; a partial failure surfaces as a LogonException with no count of rows
            // written.
            try
            {	
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The list object itself is passed on, not a copy, so any changes the rules layer
                // makes to its entries are visible to the caller afterwards.
                rules.Insert(list);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量向MMAttachmentinfo表中插入数据，为了使插入获得成功,请在调用层层使用事务处理.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>空.</returns>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {	
                // Same pattern as the single-list overload, with the connection index passed
                // through.
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // An empty list is forwarded like any other; whether it does nothing or raises an
                // error depends on the rules layer alone.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,更新表的字段值.		
        /// </summary>
        /// <param name="entity">MMAttachmentinfo实体数据.</param>
        /// <returns>"大于0的整数"表示成功; "小于0的整数"表示失败; "0"表示没有找到对应记录.</returns>
        public int Update(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity)
        {
            try
            { 
                // A fresh rules object again; no state from earlier Insert or Get calls is visible
                // to this update.
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // A zero result, meaning no matching row, comes back as a normal return value and
                // not as an exception, so callers that must detect a missing record have to check
                // for zero.
                return rules.Update(entity);
            }
            catch(Exception ex)
            {			 
                // A failure in the update is rethrown as LogonException, so callers catching
                // database-specific exception types will not see them at this level.
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,更新表的字段值.		
        /// </summary>
        /// <param name="entity">MMAttachmentinfo实体数据.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>"大于0的整数"表示成功; "小于0的整数"表示失败; "0"表示没有找到对应记录.</returns>
        public int Update(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity, int? otherConnectionStringIndex)
        {
            try
            { 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The entity and the index go to the rules layer unchanged; the primary key used
                // for matching is whatever the entity carries at the time of the call.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量更新MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <returns>空.</returns>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list)
        {
            try
            { 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The batch update returns nothing; a caller that needs per-row outcomes must use
                // the single-entity Update overloads and inspect each return value.
                rules.Update(list);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量更新MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>空.</returns>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Connection index forwarded as given for the whole batch; every entity in the
                // list is handed to the same rules call with this one index.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键，删除表中的某一行记录.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <returns>"大于0的整数"表示成功; "小于0的整数"表示失败.</returns>
        public int Delete(string attachmentid)
        {
            try
            {
                // Deletion by key builds its own rules object, independent of any object used by
                // an earlier GetByPrimaryKey call.
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The attachmentid string is not checked for null or empty here; such values reach
                // the rules layer unchanged and its response determines the outcome.
                return rules.Delete(attachmentid); ;
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 根据主键，删除表中的某一行记录.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>"大于0的整数"表示成功; "小于0的整数"表示失败.</returns>
        public int Delete(string attachmentid, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Returns the rules layer's integer as is; a negative value means failure by the
                // documented convention, but no exception is raised for it.
                return rules.Delete(attachmentid, otherConnectionStringIndex);;		
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,删除该行记录.
        /// </summary>
        /// <param name="entity"> MMAttachmentinfo实体数据.</param>
        /// <returns>"大于0的整数"表示成功; "小于0的整数"表示失败.</returns>
        public int Delete(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The entity overload hands over the whole object and lets the rules layer pick
                // out the key, unlike the string overload which passes only the key value.
                return rules.Delete(entity);	
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,删除该行记录.
        /// </summary>
        /// <param name="entity"> MMAttachmentinfo实体数据.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>"大于0的整数"表示成功; "小于0的整数"表示失败.</returns>
        public int Delete(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Same as the entity Delete above, with the connection index forwarded; a null
                // index goes through as null.
                return rules.Delete(entity, otherConnectionStringIndex);	
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量删除MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <returns>空.</returns>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // No return value for batch deletion; completion without an exception is the only
                // sign of success.
                rules.Delete(list);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量删除MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>空.</returns>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The list and index are forwarded together in one call, so the whole batch uses a
                // single connection choice.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }	
        /// <summary>
        /// 更新或插入MMAttachmentinfo表中的某一行数据.
        /// </summary>
        /// <param name="entity">MMAttachmentinfo实体数据集.</param>
        /// <returns>空.</returns>
        public void Save(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Whether Save inserts or updates is decided entirely by the rules layer; the
                // facade makes no existence check before the call.
                rules.Save(entity);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 更新或插入MMAttachmentinfo表中的某一行数据.
        /// </summary>
        /// <param name="entity">MMAttachmentinfo实体数据集.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>空.</returns>
        public void Save(EntityData.His.MedicalMaterialFull.MMAttachmentinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Any exception from the insert-or-update decision or from the write itself
                // arrives here and is wrapped the same way.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量保存MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <returns>空.</returns>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list)
        {
            try
            {	
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The batch save passes the list reference through; the facade adds no
                // transaction, so any grouping of rows into one unit of work depends on what the
                // caller sets up.
                rules.Save(list);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 批量保存MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="list">MMAttachmentinfo实体的集合.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>空.</returns>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {	
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Forwards the list and the connection index unchanged in a single call.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }
        }
        /// <summary>
        /// 获取MMAttachmentinfo表中全部数据.
        /// </summary>
        /// <returns>MMAttachmentinfo实体的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> GetAll()
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // The returned collection comes straight from the rules layer; the facade neither
                // copies nor filters it, so its size is that of whatever the rules layer loaded.
                return rules.GetAll();
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 获取MMAttachmentinfo表中全部数据.
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // A null connection index is passed through as null, not replaced by a default
                // index here.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 获取MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="isOrderBy">是否排序.</param>
        /// <param name="context">If isOrderBy is True,This value as "order by "Next the value;
        /// Else as "where " Next the value.</param>
        /// <returns>MMAttachmentinfo实体的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // The context text is forwarded without any check or escaping; how it is joined to
                // the query is decided inside the rules layer.
                return rules.GetAll(isOrderBy, context);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 获取MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="isOrderBy">是否排序.</param>
        /// <param name="context">If isOrderBy is True,This value as "order by "Next the value;
        /// Else as "where " Next the value.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // Same as the two-argument version with the connection index added; the facade
                // does not look at isOrderBy.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// Select数据.
        /// </summary>
        /// <param name="orderBy">输入order By语句 例：" Order By Col1 "</param>
        /// <param name="sqlText">输入 查询表 等语句</param>
        /// <returns>MMAttachmentinfo实体的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> GetAll(string orderBy, string sqlText)
        {
            // GetAll(string, string) and GetAll(bool, string) are told apart by the first
            // argument's type, so a null first argument can only bind to this string overload
            // because bool cannot be null.
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // Both orderBy and sqlText reach the rules layer verbatim; for example " Order By
                // Col1 " is passed with its spaces as written.
                return rules.GetAll(orderBy, sqlText);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// Select数据.
        /// </summary>
        /// <param name="orderBy">输入order By语句 例：" Order By Col1 "</param>
        /// <param name="sqlText">输入 查询表 等语句</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // Returns the rules layer's collection directly, with the connection index passed
                // along unchanged.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 有条件地查询MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="whereClause">查询条件语句.</param>
        /// <returns>MMAttachmentinfo实体数据的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> Get(string whereClause)
        {
            try	
            { 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // The where text is passed on as written; the facade adds nothing such as a
                // leading keyword, so the expected form of whereClause is set by the rules layer.
                return rules.Get(whereClause);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 有条件地查询MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="whereClause">查询条件语句.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体数据的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {	 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // Apart from the forwarded connection index this behaves exactly like Get(string).
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 有条件地查询MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="whereClause">查询条件语句.</param>
        /// <param name="isOrderBy">是否排序.</param>
        /// <param name="context">If isOrderBy is True,This value as "order by "Next the value;
        /// Else as "where " Next the value.</param>
        /// <returns>MMAttachmentinfo实体数据的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Get(string, bool, string) and Get(string, string, string) differ only in the second
            // argument, so a call with a literal null there binds to the orderBy overload, since
            // bool cannot be null.
            try	
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // All three arguments are forwarded unchanged; combining whereClause with the
                // ordering or filtering context is done by the rules layer.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 有条件地查询MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="whereClause">查询条件语句.</param>
        /// <param name="isOrderBy">是否排序.</param>
        /// <param name="context">If isOrderBy is True,This value as "order by "Next the value;
        /// Else as "where " Next the value.</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体数据的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {	 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // Same forwarding as the three-argument Get, plus the connection index.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }				
        /// <summary>
        /// 有条件地查询MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="whereClause">查询条件语句.</param>
        /// <param name="orderBy">输入order By语句 例：" Order By Col1 "</param>
        /// <param name="sqlText">输入 查询表 等语句</param>
        /// <returns>MMAttachmentinfo实体数据的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // whereClause, orderBy and sqlText are handed on together; the facade does not
                // check whether they fit with each other.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }		
        /// <summary>
        /// 有条件地查询MMAttachmentinfo表中的数据.
        /// </summary>
        /// <param name="whereClause">查询条件语句.</param>
        /// <param name="orderBy">输入order By语句 例：" Order By Col1 "</param>
        /// <param name="sqlText">输入 查询表 等语句</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体数据的集合.</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();				
                // Exceptions from any of the four forwarded values surface only as the inner
                // exception of the LogonException below.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,获取其相对应的实体.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <returns>MMAttachmentinfo实体数据模型.</returns>
        public EntityData.His.MedicalMaterialFull.MMAttachmentinfoData GetByPrimaryKey(string attachmentid)
        {
            // GetByPrimaryKey(string, string) and GetByPrimaryKey(string, int?) both accept a
            // literal null as the second argument, and neither type converts to the other, so such
            // a call is ambiguous and the caller must cast the null.
            try
            { 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Whatever the rules layer returns for a key with no matching row is passed back
                // as is; the facade raises no error of its own for a missing record.
                return rules.GetByPrimaryKey(attachmentid);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,获取其相对应的实体.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体数据模型.</returns>
        public EntityData.His.MedicalMaterialFull.MMAttachmentinfoData GetByPrimaryKey(string attachmentid, int? otherConnectionStringIndex)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Lookup by key with the connection index forwarded; no default is put in place of
                // null.
                return rules.GetByPrimaryKey(attachmentid, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,获取其相对应的实体.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <param name="sqlText">输入完整的SQL查询语句</param>
        /// <returns>MMAttachmentinfo实体数据模型.</returns>
        public EntityData.His.MedicalMaterialFull.MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText)
        {
            try
            {
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Here sqlText is passed with the key, and the facade does not check that the text
                // refers to attachmentid.
                return rules.GetByPrimaryKey(attachmentid, sqlText);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }
        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,获取其相对应的实体.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <param name="sqlText">输入完整的SQL查询语句</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>MMAttachmentinfo实体数据模型.</returns>
        public EntityData.His.MedicalMaterialFull.MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {	 
                IMMAttachmentinfoRules rules = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Combines the key, the full SQL text and the connection index in one forwarded
                // call, with results and failures handled as in the other lookups.
                return rules.GetByPrimaryKey(attachmentid, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {			 
                throw new LogonException(ex.Message,ex);	
            }			
        }

        #region (V2.0)拓展方法

        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,获取附区内容的二进制数据流.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <returns>附区内容的二进制数据流.</returns>
        public byte[] GetFiledByPrimaryKey(string attachmentid)
        {
            try
            {
                // Unlike the other methods, the variable is declared with the concrete
                // MMAttachmentinfoRules type rather than the interface, so this call binds to the
                // class's own GetFiledByPrimaryKey member.
                BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules r = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // The byte array from the rules layer is returned directly; its length and any
                // null for a missing record come from the rules layer unchanged.
                return r.GetFiledByPrimaryKey(attachmentid);
            }
            catch (Exception ex)
            {
                // Failures while reading the content are wrapped in LogonException like every
                // other operation, keeping one exception type for callers.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据MMAttachmentinfo表中的主键,获取附区内容的二进制数据流.
        /// </summary>
        /// <param name="attachmentid">附区ID</param>
        /// <param name="otherConnectionStringIndex">连接数据库对象标志.</param>
        /// <returns>附区内容的二进制数据流.</returns>
        public byte[] GetFiledByPrimaryKey(string attachmentid, int? otherConnectionStringIndex)
        {
            try
            {
                // Also declared with the concrete rules type, matching the single-argument
                // overload above.
                BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules r = new BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules();
                // Passes the key and connection index through; the returned bytes are exactly
                // those produced by the rules layer.
                return r.GetFiledByPrimaryKey(attachmentid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Failures are wrapped here too, so callers of either content overload need only
                // catch LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
   }
}
