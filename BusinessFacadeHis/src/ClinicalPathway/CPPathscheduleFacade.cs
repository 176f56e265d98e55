/*
 * Gives callers create, read, update, delete and save operations on clinical pathway schedule
 * entities by handing every call to a fresh CPPathscheduleRules, reached through
 * ICPPathscheduleRules. Every operation comes in a pair, one with a trailing int?
 * otherConnectionStringIndex and one without, and each forwards its arguments and returns the
 * rules result unchanged. The class has no fields, so calls share no state and need no set order.
 * The only state it touches is the EditState and DeleteList of a list the caller passes to Save.
 * Any failure reaches the caller as a LogonException that wraps the original.
 */
using System;
using System.Linq;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.ClinicalPathway
{
	/// <summary>
	/// Facade for clinical pathway schedules. Each overload with an otherConnectionStringIndex
	/// argument hands that index to the rules layer. The overload without it calls the rules
	/// variant that takes no index.
	/// </summary>
	public class CPPathscheduleFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
        /// <summary>
        /// Each call creates a new rules instance through the ICPPathscheduleRules interface.
        /// Swapping the implementation only changes this creation line.
        /// </summary>
        public int Insert(EntityData.His.ClinicalPathway.CPPathscheduleData entity)
		{
			// The try covers creating CPPathscheduleRules as well as the call, so a failure in
			// that constructor is wrapped too.
			try
			{
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
				// The int from the rules layer is returned untouched, and this facade gives it no
				// meaning of its own.
				return Rules.Insert(entity);
			}
			catch(Exception ex)
			{
				// Wrapping keeps the original exception as the inner exception, so its stack trace
				// stays available.
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// A null index is forwarded like any other value. What null selects is decided by the
        /// rules layer, not here.
        /// </summary>
        public int Insert(EntityData.His.ClinicalPathway.CPPathscheduleData entity, int? otherConnectionStringIndex) 
        {
            try 
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole list goes to the rules layer, including unchanged entities. Only Save(list)
        /// without an index filters the list first.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list)
		{
			try
			{
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
				// Nothing changes on the list afterwards. EditState values and DeleteList stay as
				// the caller gave them, unlike in Save(list).
				Rules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// This is the list Insert above with the index added. The caller's list is neither
        /// filtered nor reset.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                Rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like Insert, it makes one new rules object per call, returns the int result unchanged
        /// and wraps any failure.
        /// </summary>
        public int Update(EntityData.His.ClinicalPathway.CPPathscheduleData entity)
		{
			try
			{
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
				return Rules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Both the entity and the index reach the rules layer unchanged.
        /// </summary>
        public int Update(EntityData.His.ClinicalPathway.CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unchanged items are included, and no EditState is reset here, so calling this twice
        /// hands the same items to the rules layer twice.
        /// </summary>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list)
		{
			try
			{
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
				Rules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// This is the list Update above with the index added, and it has the same lack of
        /// filtering or reset.
        /// </summary>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                Rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The key is the pair of clinicalpathid and pathscheduleid. Both values are needed to name
        /// one schedule row.
        /// </summary>
        public int Delete(string clinicalpathid, int pathscheduleid)
		{
			try
			{
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
				// clinicalpathid is not checked for null or empty before the call. Any such value
				// is handled or rejected by the rules layer.
				return Rules.Delete(clinicalpathid, pathscheduleid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// This uses the same key pair as above, with the connection index added as the last
        /// argument.
        /// </summary>
        public int Delete(string clinicalpathid, int pathscheduleid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Delete(clinicalpathid, pathscheduleid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Here the entity object carries the key. Which of its fields the rules layer reads to
        /// find the row is not decided in this facade.
        /// </summary>
        public int Delete(EntityData.His.ClinicalPathway.CPPathscheduleData entity)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The entity and the index are passed on unchanged.
        /// </summary>
        public int Delete(EntityData.His.ClinicalPathway.CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list object itself is forwarded. This overload does not read DeleteList, and the
        /// rules layer chooses which entries are removed.
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                Rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// As in the list Delete above, DeleteList is not read here.
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                Rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Whether this inserts or updates is decided by the rules layer.
        /// </summary>
        public void Save(EntityData.His.ClinicalPathway.CPPathscheduleData entity)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                // The entity's EditState is not reset after saving, unlike the items in
                // Save(list).
                Rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This is Save(entity) with the index added, and it likewise leaves EditState as it was.
        /// </summary>
        public void Save(EntityData.His.ClinicalPathway.CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                Rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only entities whose EditState is not Unchanged are sent. The deletion list is carried
        /// across so removed rows still get deleted. For example, 10 items with 2 edited and 1
        /// removed send 2 entities and 1 deletion.
        /// </summary>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list)
        {
            // A null list makes the LINQ Where call throw ArgumentNullException, which is wrapped
            // like any other failure.
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                // The filtered list is a new EntityList. Its own DeleteList would be empty, so the
                // next line copies the reference across.
                SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> temp = list.Where(o => o.EditState != SystemFramework.NewCommon.EntityState.UnChanged).ToEntityList();
                // If no item is edited and DeleteList is empty, temp is an empty list and
                // Rules.Save is still called with it, because the facade does not skip the call.
                temp.DeleteList = list.DeleteList;
                // This runs before the states are reset. If Save throws, control jumps to the
                // catch, and the caller's edit states and DeleteList stay as they were so the save
                // can be tried again.
                Rules.Save(temp);

                // Once the save succeeds, every item is marked Unchanged and the deletion list is
                // cleared. Without this, the next save would write the same rows again.
                list.ForEach(o => o.EditState = SystemFramework.NewCommon.EntityState.UnChanged);
                // temp.DeleteList refers to this same collection, and it is cleared only after
                // Rules.Save has returned. For example, a list of 10 with 2 edited and 1 removed
                // ends with 10 UnChanged items and an empty DeleteList.
                list.DeleteList.Clear();

            }
            catch (Exception ex)
            {
                // A failure raised in ForEach or Clear, after Rules.Save returned, is wrapped here
                // as well, even though the save itself already went through.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This overload gives the rules layer the list unfiltered. It does not reset EditState or
        /// clear DeleteList, so the caller must do that.
        /// </summary>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                Rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list from the rules layer is returned directly. No copy, filter or sorting is added
        /// here.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll()
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This is GetAll() with the index added, and a null index is forwarded as it is.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// How isOrderBy and context shape the query is settled in the rules layer. Both are
        /// forwarded without checks.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This is GetAll(isOrderBy, context) with the index added, and the arguments keep their
        /// order.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// sqlText is passed as given to the rules layer, and no checks are made here.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(String orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This is GetAll(orderBy, sqlText) with the index added. orderBy and sqlText are forwarded
        /// unchanged.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(String orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause is a raw text fragment handed to the rules layer. This facade neither builds
        /// nor checks it.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// whereClause is handled as in Get(whereClause), with the index added.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Combines the raw whereClause with the isOrderBy and context pair that GetAll also takes.
        /// All three pass through untouched.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The four arguments are forwarded in the order they were received.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes whereClause together with the orderBy and sqlText pair used by GetAll(orderBy,
        /// sqlText). This facade applies none of them itself.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, String orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This is the call above with the index added.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, String orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// When no row matches, the result is whatever the rules layer returns for that case.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPathscheduleData GetByPrimaryKey(string clinicalpathid, int pathscheduleid)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                // The returned entity is handed back without a null check.
                return Rules.GetByPrimaryKey(clinicalpathid, pathscheduleid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This is the key lookup with the index added, and a null index is passed on without
        /// change.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPathscheduleData GetByPrimaryKey(string clinicalpathid, int pathscheduleid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetByPrimaryKey(clinicalpathid, pathscheduleid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Adds sqlText to the key lookup. The key pair and the text are passed on unchanged, and
        /// the rules layer decides how they combine.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPathscheduleData GetByPrimaryKey(string clinicalpathid, int pathscheduleid, string sqlText)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetByPrimaryKey(clinicalpathid, pathscheduleid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// All four arguments go to the rules layer in the same order they were received.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPathscheduleData GetByPrimaryKey(string clinicalpathid, int pathscheduleid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ClinicalPathway.ICPPathscheduleRules Rules = new BusinessRules.His.ClinicalPathway.CPPathscheduleRules();
                return Rules.GetByPrimaryKey(clinicalpathid, pathscheduleid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
