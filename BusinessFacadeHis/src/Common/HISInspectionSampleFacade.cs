/*
 * Passes create, read, update, delete and save calls for HISInspectionSampleData entities, and
 * lists of them, straight through to the business rules layer. Each method builds its own
 * HISInspectionSampleRules object through the IHISInspectionSampleRules interface, forwards its
 * arguments unchanged and returns whatever that call returns. Every overload has a twin that adds
 * a trailing int? otherConnectionStringIndex, which is also passed on untouched. Any exception
 * raised on the way is caught and rethrown as LogonException, with the original kept as the inner
 * exception. No method keeps anything between calls, so they can be called in any order.
 */
using System;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using BusinessRules.His.His.Common;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Apart from deriving from BusinessFacadeBase, the class adds only the pass-through methods
    /// below; each of them has the same try, create, forward and wrap shape.
    /// </summary>
    public class HISInspectionSampleFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
       //---------------------------   CRUD By Entity ---------------------------
        
        /// <summary>
        /// 插入实体
        /// </summary>
        public int Insert(EntityData.His.Common.HISInspectionSampleData entity)
        {
            // The try block covers creating the rules object as well as calling it, so a failure
            // in the rules constructor is also wrapped into LogonException.
            try
            {
				// A new rules object is created on every call and dropped afterwards, so nothing
				// is cached or shared between calls; using a different implementation means
				// editing this line in every method.
				IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The int from the rules call is handed back unchanged; this facade never checks
				// or adjusts it.
				return rule.Insert(entity);
            }
            catch (Exception e)
            {
                // The message is copied and the original exception becomes InnerException, so a
                // caller's catch for a specific type such as InvalidOperationException no longer
                // matches and has to look at InnerException instead. A LogonException thrown by
                // the rules layer is wrapped again, giving one extra level of nesting.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 插入实体
        /// </summary>
        public int Insert(EntityData.His.Common.HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The connection index is forwarded exactly as given, including null; what each
				// value selects is decided by the rules object, not here.
				return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入实体集合
        /// </summary>
        public void Insert(EntityList<EntityData.His.Common.HISInspectionSampleData> list)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The whole list is handed over at once; the facade does not iterate over it or
				// check it, so a null or empty list reaches the rules unchanged.
				rule.Insert(list);
            }
            catch (Exception e)
            {
                // If the rules fail partway through the list, this catch only rethrows; the facade
                // undoes nothing, so whether earlier items stay written depends on the rules
                // layer.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 插入实体集合
        /// </summary>
        public void Insert(EntityList<EntityData.His.Common.HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// One connection index is passed for the whole list, so every entry goes through
				// the same call rather than choosing a connection per item.
				rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        public int Update(EntityData.His.Common.HISInspectionSampleData entity)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The result is not tested here, so an update that reports 0 still returns
				// normally to the caller instead of raising an exception.
				return rule.Update(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        public int Update(EntityData.His.Common.HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新实体集合
        /// </summary>
        public void Update(EntityList<EntityData.His.Common.HISInspectionSampleData> list)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// Unlike the single-entity Update, the list overloads return nothing, so a caller
				// that needs a result value has to use the single-entity form.
				rule.Update(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新实体集合
        /// </summary>
        public void Update(EntityList<EntityData.His.Common.HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        public int Delete(string inspection_id)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The key string is passed on as received; a null or empty inspection_id is not
				// rejected here and reaches the rules unchanged.
				return rule.Delete(inspection_id);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        public int Delete(string inspection_id, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.Delete(inspection_id, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        public int Delete(EntityData.His.Common.HISInspectionSampleData entity)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// This overload hands over the whole entity rather than a key; which of its values
				// the rules use to find the row is decided in the rules layer.
				return rule.Delete(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        public int Delete(EntityData.His.Common.HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除实体集合
        /// </summary>
        public void Delete(EntityList<EntityData.His.Common.HISInspectionSampleData> list)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				rule.Delete(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除实体集合
        /// </summary>
        public void Delete(EntityList<EntityData.His.Common.HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        public void Save(EntityData.His.Common.HISInspectionSampleData entity)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// Save returns void even for a single entity, unlike Insert and Update, so the
				// caller gets no result value back from this path.
				rule.Save(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存实体
        /// </summary>
        public void Save(EntityData.His.Common.HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存实体集合
        /// </summary>
        public void Save(EntityList<EntityData.His.Common.HISInspectionSampleData> list)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// As with the other list operations, the list goes to the rules in one call and
				// the facade adds no per-item handling.
				rule.Save(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存实体集合
        /// </summary>
        public void Save(EntityList<EntityData.His.Common.HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> GetAll()
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The list from the rules is returned as is; the facade does not swap a null
				// result for an empty list.
				return rule.GetAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// GetAll(bool, string) and GetAll(string, string) differ only in the first
				// argument's compile-time type: GetAll(true, "x") binds here, GetAll("col", "x")
				// binds to the orderBy overload, and GetAll(null, "x") also binds there, because
				// bool cannot be null.
				return rule.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// In every three-argument form the connection index comes last and is forwarded in
				// that same position.
				return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// Both orderBy and sqlText are passed to the rules exactly as received; this
				// method does not inspect or alter either string.
				return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> Get(string whereClause)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The whereClause text is forwarded verbatim; how it is combined into a query is
				// decided by the rules object.
				return rule.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The Get overloads follow the GetAll pattern with whereClause always placed
				// first; Get(w, true, "x") binds here, while Get(w, "col", "x") binds to the
				// orderBy form.
				return rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// The connection index is appended after the same three arguments, so the binding
				// rules are the same as for the three-argument call.
				return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// As with GetAll, the orderBy and sqlText strings pass through unchanged alongside
				// the where clause.
				return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取对象列表
        /// </summary>
        public EntityList<EntityData.His.Common.HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        //---------------------------   CRUD By Entity Primary Key ---------------------------
        

        /// <summary>
        /// 通过主键获得对象
        /// </summary>
        public EntityData.His.Common.HISInspectionSampleData GetByPrimaryKey(string inspection_id)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// A single entity is returned; whether an unknown key gives null or an exception
				// is decided by the rules, and an exception would come out here as LogonException.
				return rule.GetByPrimaryKey(inspection_id);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过主键获得对象
        /// </summary>
        public EntityData.His.Common.HISInspectionSampleData GetByPrimaryKey(string inspection_id, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// GetByPrimaryKey("id", null) does not compile, because null fits both this int?
				// overload and the string sqlText overload and neither is better; pass (int?)null
				// or (string)null to choose.
				return rule.GetByPrimaryKey(inspection_id, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过主键获得对象
        /// </summary>
        public EntityData.His.Common.HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				// sqlText is forwarded to the rules together with the key, without any change made
				// here.
				return rule.GetByPrimaryKey(inspection_id, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过主键获得对象
        /// </summary>
        public EntityData.His.Common.HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHISInspectionSampleRules rule = new HISInspectionSampleRules(); 
				return rule.GetByPrimaryKey(inspection_id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                // This is the same wrapping used in every method of the class, so changing how
                // errors are reported means editing each catch block separately.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
