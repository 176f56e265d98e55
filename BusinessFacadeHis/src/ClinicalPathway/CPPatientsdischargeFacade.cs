/*
 * Provides insert, update, delete, save and query operations for CPPatientsdischargeData entities.
 * It does this by forwarding each call to a new CPPatientsdischargeRules instance through the
 * ICPPatientsdischargeRules interface. Every method has the same shape: build the rules object,
 * pass the arguments through unchanged, return its result, and rethrow any exception as a Sylatro
 * LogonException that carries the original message, with the original exception as its inner
 * exception. Most operations come in pairs, one without and one with a nullable
 * otherConnectionStringIndex, which is handed on untouched, null included. The facade keeps no
 * fields, so calls share no state here. The one method with its own logic is the list Save without
 * a connection index, which uses the Linq Where filter imported here.
 */
using System.Linq;

namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// CPPatientsdischargeFacade。
    /// </summary>
    public class CPPatientsdischargeFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// 插入。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <returns>插入的条目数。</returns>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            // The try block covers the construction of CPPatientsdischargeRules as well as the
            // call, so a failure while building the rules object is also rethrown as
            // LogonException rather than escaping as its original type.
            try
            {
                // A new rules instance is created for each call and dropped when the method
                // returns. Nothing is cached on the facade, so no call depends on an earlier one.
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The count comes straight from the rules layer, and the facade neither checks nor
                // adjusts it. A zero result reaches the caller as zero rather than as an error.
                return rules.Insert(entity);
            }
            catch (System.Exception exception)
            {
                // Only the message and the inner exception are carried over. A catch clause for
                // the original exception type will not match, so callers who need that type must
                // read InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>插入的条目数。</returns>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            // Works like the single-entity Insert but uses the rules overload that takes
            // otherConnectionStringIndex. A call such as Insert(entity, null) still binds here,
            // because the other two-argument Insert takes an EntityList first, and it forwards
            // null as is.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                // Wrapped the same way as the overload without an index, so both fail with the
                // same exception type.
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入集合。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            // This Insert returns nothing, so unlike the single-entity overloads the caller gets
            // no row count. A failure shows only through the LogonException.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The whole list goes to the rules layer with no filtering on EditState, unlike
                // the list Save below.
                rules.Insert(list);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入集合。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The list and the index are forwarded together. The facade does no null or empty
                // check on the list first and leaves that case to the rules call.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Update。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <returns>修改的条目数。</returns>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The rules layer's count is returned unchanged. As with Insert, a zero count is
                // not turned into an error here.
                return rules.Update(entity);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Update。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>修改的条目数。</returns>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The index overload differs from the one above only in passing
                // otherConnectionStringIndex to the rules layer.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 修改集合。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Every entry is sent, whatever its EditState. The facade does not reset edit
                // states afterward, so the list still shows its earlier states after a successful
                // update.
                rules.Update(list);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 修改集合。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Same pass-through as the list Update above, with the index added. Edit states
                // are again left as they were.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="patientsclinicalid">patientsclinicalid。</param>
        /// <param name="pdnumber">pdnumber。</param>
        /// <returns>删除的条目数</returns>
        public int Delete(string patientsclinicalid, int pdnumber)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // patientsclinicalid and pdnumber form the same pair that GetByPrimaryKey takes.
                // They reach the rules layer without validation, so a null or empty
                // patientsclinicalid is passed on as given.
                return rules.Delete(patientsclinicalid, pdnumber);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="patientsclinicalid">patientsclinicalid。</param>
        /// <param name="pdnumber">pdnumber。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>删除的条目数</returns>
        public int Delete(string patientsclinicalid, int pdnumber, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The key pair and the index are forwarded in the same order as the rules
                // signature.
                return rules.Delete(patientsclinicalid, pdnumber, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <returns>删除的条目数。</returns>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Here the entity itself is handed over rather than its key pair. The facade does
                // not extract patientsclinicalid or pdnumber from it.
                return rules.Delete(entity);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>删除的条目数。</returns>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The entity overload with an index follows the same pass-through as the one
                // above.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除集合。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The entries of list itself are handed over here, whereas the list Save below
                // sends deletions through the list's DeleteList.
                rules.Delete(list);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除集合。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The list and index are forwarded without inspecting either one.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Save。
        /// </summary>
        /// <param name="entity">实体类。</param>
        public void Save(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The single-entity Save leaves the choice of operation to the rules layer. The
                // facade does not look at EditState in this overload.
                rules.Save(entity);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Save。
        /// </summary>
        /// <param name="entity">实体类。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        public void Save(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Same as the single-entity Save above, with the index forwarded.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 对集合进行更改。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list)
        {
            // The reset steps after rules.Save sit inside the try. If saving throws, they are
            // skipped and the caller's list keeps its edit states and DeleteList, so the same list
            // can be saved again.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Only entries whose EditState is something other than UnChanged are copied into a
                // new EntityList. For example, five entries with three UnChanged and two edited
                // give a two-entry add_or_change_list, and a list where all entries are UnChanged
                // gives an empty one.
                SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> add_or_change_list = SystemFramework.NewCommon.Enlarge.ToEntityList(list.Where(o => o.EditState != SystemFramework.NewCommon.EntityState.UnChanged));
                // The filtered list is built from a plain sequence of entries, so it cannot carry
                // the caller's DeleteList. This line attaches the pending removals so that they
                // are part of this save.
                add_or_change_list.DeleteList = list.DeleteList;
                // The rules layer receives the edited entries and the removals in a single call.
                rules.Save(add_or_change_list);
                // After a successful save, every entry is set to UnChanged, including those that
                // already were. A second Save on the same list then sends no entries unless some
                // are edited again.
                list.ForEach(o => o.EditState = SystemFramework.NewCommon.EntityState.UnChanged);
                // Runs after rules.Save so the removals are handed over before the collection
                // holding them is emptied. Clearing it keeps the same removals from being sent on
                // the next Save.
                list.DeleteList.Clear();
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 对集合进行更改。
        /// </summary>
        /// <param name="list">实体类的集合。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // This overload hands the whole list and the index to the rules layer. It skips
                // the EditState filter and the reset that the list Save without an index performs,
                // so the facade leaves entries and DeleteList as they were.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取全部数据（默认情况不按指定的字段排序）。
        /// </summary>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll()
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // No ordering is requested, so entries come back in whatever order the rules layer
                // returns them.
                return rules.GetAll();
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取全部数据（默认情况不按指定的字段排序）。
        /// </summary>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Same as GetAll above, with the index forwarded, including a null index.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取全部数据（可以通过参数设置是否按指定的字段排序）。
        /// </summary>
        /// <param name="isOrderBy">是否进行排序。</param>
        /// <param name="context">排序字段。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context)
        {
            // GetAll(bool, string) and GetAll(string, string) differ only in the type of the first
            // parameter. A bool first argument binds here, while a string or null first argument
            // binds to the orderBy and sqlText overload.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // isOrderBy and context are forwarded as a pair, and the facade does not check
                // context when isOrderBy is false.
                return rules.GetAll(isOrderBy, context);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取全部数据（可以通过参数设置是否按指定的字段排序）。
        /// </summary>
        /// <param name="isOrderBy">是否进行排序。</param>
        /// <param name="context">排序字段。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取全部数据。
        /// </summary>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">自定义SQL语句.</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // orderBy and sqlText are forwarded as raw strings. The facade neither validates
                // nor combines them, so their meaning is set entirely by the rules layer.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取全部数据。
        /// </summary>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">自定义SQL语句.</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // Same as the overload above, with the index added as the third argument.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据条件获取数据（默认情况不按指定的字段排序）。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // whereClause reaches the rules layer exactly as the caller wrote it. The facade
                // adds no quoting, parameters or checks.
                return rules.Get(whereClause);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据条件获取数据（默认情况不按指定的字段排序）。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // This is the only two-argument Get, so Get(clause, null) compiles and forwards a
                // null index.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据条件获取数据（可以通过参数设置是否按指定的字段排序）。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <param name="isOrderBy">是否进行排序。</param>
        /// <param name="context">排序字段。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // A bool second argument binds to this overload. A string or null second argument
            // binds to Get(string, string, string) instead.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The three values go to the rules layer in their declared order, unchanged.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据条件获取数据（可以通过参数设置是否按指定的字段排序）。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <param name="isOrderBy">是否进行排序。</param>
        /// <param name="context">排序字段。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The four-argument form with a bool second argument also adds the index. A null
                // index still binds here as long as the second argument is a bool.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取数据。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">自定义SQL语句.</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // whereClause, orderBy and sqlText are forwarded as separate strings, and the
                // facade does not join them into one statement.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取数据。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">自定义SQL语句.</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类的集合。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // This overload is the only one that takes a condition, an order, custom SQL and
                // an index all together.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据主键获取数据。
        /// </summary>
        /// <param name="patientsclinicalid">patientsclinicalid。</param>
        /// <param name="pdnumber">pdnumber。</param>
        /// <returns>实体类。</returns>
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The entity is returned as the rules layer gives it. The facade does not turn a
                // missing row into an exception of its own.
                return rules.GetByPrimaryKey(patientsclinicalid, pdnumber);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据主键获取数据。
        /// </summary>
        /// <param name="patientsclinicalid">patientsclinicalid。</param>
        /// <param name="pdnumber">pdnumber。</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类。</returns>
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, System.Nullable<int> otherConnectionStringIndex)
        {
            // A call GetByPrimaryKey(id, n, null) does not compile, because null converts equally
            // well to string and to System.Nullable<int>. That makes this overload and the sqlText
            // one ambiguous, so cast the null to choose one.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // The key pair and the index are forwarded unchanged.
                return rules.GetByPrimaryKey(patientsclinicalid, pdnumber, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据主键获取数据。
        /// </summary>
        /// <param name="patientsclinicalid">patientsclinicalid。</param>
        /// <param name="pdnumber">pdnumber。</param>
        /// <param name="sqlText">自定义SQL语句.</param>
        /// <returns>实体类。</returns>
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, string sqlText)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // sqlText is forwarded alongside the key pair without being inspected.
                return rules.GetByPrimaryKey(patientsclinicalid, pdnumber, sqlText);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据主键获取数据。
        /// </summary>
        /// <param name="patientsclinicalid">patientsclinicalid。</param>
        /// <param name="pdnumber">pdnumber。</param>
        /// <param name="sqlText">自定义SQL语句.</param>
        /// <param name="otherConnectionStringIndex">其它连接串的索引。</param>
        /// <returns>实体类。</returns>
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPatientsdischargeRules rules = new BusinessRules.His.ClinicalPathway.CPPatientsdischargeRules();
                // This four-argument form is the only way to pass both sqlText and a connection
                // index with a key lookup.
                return rules.GetByPrimaryKey(patientsclinicalid, pdnumber, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                // Wrapped like every other method here, so a failed lookup reaches the caller as
                // LogonException with the original exception inside.
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }
    }
}
