/*
 * Provides insert, update, delete, save and query calls for CPPathformdoctorData by passing each
 * call's arguments on to ICPPathformdoctorRules and returning any result as it comes back. Every
 * operation comes in a pair: one form without and one with an int? otherConnectionStringIndex,
 * which is passed on unchanged, so the rules layer chooses the connection. The class declares no
 * fields, so calls share no state and can be made in any order. Only one member has logic of its
 * own: Save for a list without an index. It sends only edited entities plus pending deletions, and
 * then resets the caller's list.
 */
using System;
using System.Linq;

using IBusinessRules.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// Thin facade over CPPathformdoctorRules. Each member creates a fresh rules object per call,
    /// so no state is kept between calls. Any exception is rethrown as LogonException with the same
    /// message and the original as inner exception.
    /// </summary>
    public class CPPathformdoctorFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 插入实体（返回新纪录的主键值）。
        /// </summary>
        public int Insert(CPPathformdoctorData entity)
        {
            // Creating the rules object is inside the try, so a constructor failure reaches the
            // catch below, just as a failure in the Insert call does.
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The rules layer produces this int and the facade returns it without checking or
                // changing it, so its value for a new row is decided there.
                return rule.Insert(entity);
            }
            catch (Exception ex)
            {
                // catch (Exception) catches every exception type. A LogonException raised by the
                // rules layer is therefore wrapped once more, and callers find it one level down
                // as InnerException, where the original stack trace is kept.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入实体（返回新纪录的主键值）。
        /// </summary>
        public int Insert(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // otherConnectionStringIndex is passed on as is, null included, and the facade
                // supplies no default of its own.
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入实体数据集合。
        /// </summary>
        public void Insert(EntityList<CPPathformdoctorData> list)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The whole list goes to rule.Insert without any filtering by EditState, unlike
                // Save for a list. Every entity is offered, and the list's states are not changed
                // afterwards.
                rule.Insert(list);
            }
            catch (Exception ex)
            {
                // The wrapped message is ex.Message copied as is, so a caller that shows only the
                // outer message sees the same text the rules layer produced.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入实体数据集合。
        /// </summary>
        public void Insert(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The call is forwarded as in the overload above, with the index added as the last
                // argument. Edit states and DeleteList stay as the caller left them.
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
        /// 更新实体。
        /// </summary>
        public int Update(CPPathformdoctorData entity)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // rule.Update supplies the int result and the facade returns it unchanged. What
                // the value counts or means is decided by the rules layer.
                return rule.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新实体。
        /// </summary>
        public int Update(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新实体数据集合。
        /// </summary>
        public void Update(EntityList<CPPathformdoctorData> list)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Every entity in the list goes to rule.Update whatever its EditState, and this
                // facade leaves the list's states and DeleteList as they were.
                rule.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新实体数据集合。
        /// </summary>
        public void Update(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The index is passed next to the list with no other change, so both Update
                // overloads for a list see the same entities.
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除实体。
        /// </summary>
        public int Delete(string pathformdoctorid)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The key string is passed as given. A null or empty id reaches rule.Delete
                // without any check in this facade. Because Delete(string),
                // Delete(CPPathformdoctorData) and Delete(EntityList) all take reference types, a
                // bare Delete(null) matches all three and does not compile without a cast.
                return rule.Delete(pathformdoctorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体。
        /// </summary>
        public int Delete(string pathformdoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Unlike a list Save, this deletes one row by key immediately and does not wait
                // for a DeleteList to be flushed.
                return rule.Delete(pathformdoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体。
        /// </summary>
        public int Delete(CPPathformdoctorData entity)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // This form deletes by entity rather than by key, and the rules layer decides
                // which of the entity's values identify the row to remove.
                return rule.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体。
        /// </summary>
        public int Delete(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体数据集合。
        /// </summary>
        public void Delete(EntityList<CPPathformdoctorData> list)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The list itself is passed, so this facade changes neither its EditState values
                // nor its DeleteList. That differs from Save for a list, which clears both after
                // saving.
                rule.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体数据集合。
        /// </summary>
        public void Delete(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // This has the same behaviour as the list Delete above, with the connection index
                // added. Results come back only as exceptions, because the method returns nothing.
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存实体（新增或更新）。
        /// </summary>
        public void Save(CPPathformdoctorData entity)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Save for a single entity forwards directly. EditState is neither read nor reset
                // here, so after a successful call the entity keeps whatever state it had unless
                // the rules layer changes it.
                rule.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存实体（新增或更新）。
        /// </summary>
        public void Save(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The index is passed next to the entity. As with the overload above, no state
                // reset happens in this facade.
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存实体数据集合（新增或更新）。
        /// </summary>
        public void Save(EntityList<CPPathformdoctorData> list)
        {
            try
            {
                // The rules object is created before the list is read. A null list therefore fails
                // in the Where call that follows, with ArgumentNullException, and reaches the
                // catch like any other error.
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Only entities whose EditState is not Unchanged are passed on, so a list of 10
                // with 3 edited sends 3 rows to the rules layer. An empty or all-unchanged list
                // still reaches rule.Save, with no entities but possibly with pending deletions.
                EntityList<CPPathformdoctorData> changedList = Enlarge.ToEntityList(list.Where(o => o.EditState != EntityState.UnChanged));
                // The new list does not carry the caller's pending deletions on its own, so
                // DeleteList is handed over by reference. Without this line, removed rows would
                // never reach the rules layer.
                changedList.DeleteList = list.DeleteList;
                // Only changedList reaches the rules layer. The caller's own list is not passed,
                // so it is changed only by the two steps that follow.
                rule.Save(changedList);
                // States are reset only after rule.Save returns. If saving throws, control jumps
                // to the catch first, so every entity keeps its edit state and a retry sends the
                // same changes again.
                list.ForEach(o => o.EditState = EntityState.UnChanged);
                // The deletions have now been persisted, and clearing them stops the next Save
                // from deleting the same rows again. This runs after the reset above and after a
                // successful save, never on failure.
                list.DeleteList.Clear();
            }
            catch (Exception ex)
            {
                // A failure in rule.Save jumps here before either reset step has run, so the
                // caller's list comes back with its edits and deletions still pending.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存实体数据集合（新增或更新）。
        /// </summary>
        public void Save(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            // Unlike the overload above, this one passes the whole list unfiltered and leaves
            // EditState and DeleteList as they are. Any filtering or reset for this path is left
            // to the rules layer.
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
        /// <summary>
        /// 获取所有。
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll()
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Nothing is passed but the call itself. The returned list is the one the rules
                // layer builds, and the facade neither sorts it nor filters it.
                return rule.GetAll();
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
			}
		}
			
        /// <summary>
        /// 获取所有。
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The index-only GetAll lets a caller read every row through another connection.
                // The index is the only argument.
                return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有。
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // isOrderBy and context go on together, and the facade reads neither, so how
                // context is treated when isOrderBy is false is decided by the rules layer.
                return rule.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有。
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // This is the same pair of arguments as the overload above, with the index added
                // last.
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有。
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // orderBy and sqlText are forwarded as plain strings in that order. A call whose
                // first argument is a string binds here, and one with a bool binds to the
                // isOrderBy form.
                return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有。
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Both strings and the index pass through unchanged, and the facade adds nothing
                // to either string.
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合指定条件和排序条件的实体数据集合。
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // whereClause is handed over untouched: the facade neither adds to it, trims it
                // nor validates it.
                return rule.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合指定条件和排序条件的实体数据集合。
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The index is passed after the where clause. This is the only two-argument Get,
                // so Get(clause, null) binds here without ambiguity.
                return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合指定条件和排序条件的实体数据集合。
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // whereClause, isOrderBy and context all go on in the order received, and ordering
                // is applied, if at all, by the rules layer.
                return rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合指定条件和排序条件的实体数据集合。
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合指定条件和排序条件的实体数据集合。
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Three strings are passed in a fixed order, whereClause then orderBy then
                // sqlText. Swapping two of them still compiles, because all three are strings.
                return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合指定条件和排序条件的实体数据集合。
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // This forwards the same three strings as the overload above, plus the index.
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取单个实体。
        /// </summary>
        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The lookup returns whatever the rules layer returns, including its result when
                // no row has this key. The facade adds no check for that case.
                return rule.GetByPrimaryKey(pathformdoctorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取单个实体。
        /// </summary>
        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // The key and index are passed on as received, with no check for a null key.
                return rule.GetByPrimaryKey(pathformdoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取单个实体。
        /// </summary>
        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // sqlText goes next to the key. A call such as GetByPrimaryKey(id, null) matches
                // both this overload and the int? one, and it does not compile without a cast to
                // pick one.
                return rule.GetByPrimaryKey(pathformdoctorid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取单个实体。
        /// </summary>
        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathformdoctorRules rule = new CPPathformdoctorRules();
                // Key, sqlText and index go on together, and the result is returned as is, like
                // every other read in this facade.
                return rule.GetByPrimaryKey(pathformdoctorid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
