/*
 * Forwards create, update, delete, save and query calls for clinical-pathway discharge-standard
 * entities to CPDischargestandardRules, and reaches that class only through the
 * ICPDischargestandardRules interface. Almost every operation exists twice: once plain and once
 * with a nullable otherConnectionStringIndex that is passed on untouched. The data-changing
 * operations also come in single-entity and EntityList forms. Each call builds its own rules
 * object, so the facade keeps no state between calls. The only method with logic of its own is the
 * list Save without a connection index, which sends just the changed items plus pending deletions
 * and then resets the caller's list. Every exception is rethrown as a LogonException wrapping the
 * original.
 */
namespace BusinessFacade.His.ClinicalPathway
{
    using EntityData.His.ClinicalPathway;
    using IBusinessRules.His.ClinicalPathway;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Linq;

    /// <summary>
    /// The base class is BusinessFacadeBase, and no member of that base is called anywhere in this
    /// class.
    /// </summary>
    public class CPDischargestandardFacade : BusinessFacadeBase
    {
        /// <summary>
        /// The int result is whatever the rules layer returns; the facade neither checks it nor
        /// changes it.
        /// </summary>
        public int Insert(CPDischargestandardData entity)
        {
            try
            {
                // The concrete class is written with its full namespace because only the interface
                // namespace is imported. Typing the local as the interface means only interface
                // members are called.
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Insert(entity);
            }
            catch (Exception exception)
            {
                // Catching Exception here also catches a LogonException raised below, which is
                // then nested inside a new one with the same message.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// otherConnectionStringIndex, null included, is handed on unchanged, and any choice of
        /// connection based on it is left to the rules layer.
        /// </summary>
        public int Insert(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The whole list goes to the rules layer, unchanged items included. Unlike the index-free
        /// list Save, this method does not reset the items' EditState or touch DeleteList.
        /// </summary>
        public void Insert(EntityList<CPDischargestandardData> list)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Insert(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Insert(EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Update mirrors Insert: one entity in, an int result returned unchanged from the rules
        /// layer, and no validation in the facade.
        /// </summary>
        public int Update(CPDischargestandardData entity)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Update(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Update(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// List updates return nothing, so the caller learns of a failure only through the
        /// LogonException.
        /// </summary>
        public void Update(EntityList<CPDischargestandardData> list)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Update(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Update(EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// clinicalpathid and dsnumber form the same pair that GetByPrimaryKey takes, so together
        /// they name one record. The returned int comes from the rules layer unchanged.
        /// </summary>
        public int Delete(string clinicalpathid, int dsnumber)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Delete(clinicalpathid, dsnumber);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Delete(string clinicalpathid, int dsnumber, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Delete(clinicalpathid, dsnumber, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This overload takes the entity itself instead of the key pair, and the rules layer
        /// decides which of its values select the row.
        /// </summary>
        public int Delete(CPDischargestandardData entity)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Delete(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Delete(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes a whole EntityList in one rules call. The facade adds no transaction or undo of
        /// its own if that call throws partway.
        /// </summary>
        public void Delete(EntityList<CPDischargestandardData> list)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Delete(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Delete(EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The single-entity Save passes the entity straight through and, unlike the index-free
        /// list Save, does not reset EditState afterwards.
        /// </summary>
        public void Save(CPDischargestandardData entity)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Save(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Save(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Filters, saves, then resets. Only items whose EditState is not UnChanged reach the rules
        /// layer, together with the list's pending deletions, and the caller's list is marked clean
        /// only after that save returns. For example, a list of 5 items (3 edited, 2 unchanged)
        /// with 1 entry in DeleteList sends 3 items and 1 deletion. Afterwards all 5 items are
        /// UnChanged and DeleteList is empty.
        /// </summary>
        public void Save(EntityList<CPDischargestandardData> list)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                //拷贝一份数据给保存使用
                EntityList<CPDischargestandardData> saveList = Enlarge.ToEntityList<CPDischargestandardData>(list.Where<CPDischargestandardData>(o => o.EditState != EntityState.UnChanged));
                // Pending deletions are attached to the filtered list so that the rules layer
                // receives them together with the changed items in a single Save call.
                saveList.DeleteList = list.DeleteList;
                rules.Save(saveList);
                // These resets run only when Save returned normally. If it throws, control jumps
                // to the catch, so EditState and DeleteList stay as they were and the same changes
                // can be sent again.
                list.ForEach(o => o.EditState = EntityState.UnChanged);
                list.DeleteList.Clear();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Unlike the overload without an index, this one sends the list unfiltered and does not
        /// reset the caller's EditState values or DeleteList.
        /// </summary>
        public void Save(EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The rules layer's EntityList is returned as is, with no null check or post-processing
        /// here.
        /// </summary>
        public EntityList<CPDischargestandardData> GetAll()
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// isOrderBy and context are passed on without interpretation; how they shape the result is
        /// decided in the rules layer.
        /// </summary>
        public EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// orderBy and sqlText reach the rules layer exactly as given, with no checks or changes in
        /// the facade.
        /// </summary>
        public EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// whereClause is forwarded verbatim, and an empty or null clause gets no special handling
        /// here.
        /// </summary>
        public EntityList<CPDischargestandardData> Get(string whereClause)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Get(whereClause);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns one entity for the key pair. The facade adds no check for a missing row, so the
        /// result for an unknown key is whatever the rules layer returns.
        /// </summary>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetByPrimaryKey(clinicalpathid, dsnumber);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetByPrimaryKey(clinicalpathid, dsnumber, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This variant adds caller-supplied sqlText alongside the key pair and passes it through
        /// without change.
        /// </summary>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetByPrimaryKey(clinicalpathid, dsnumber, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Combines sqlText with a connection index, and forwards both unchanged.
        /// </summary>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPDischargestandardRules rules = new BusinessRules.His.ClinicalPathway.CPDischargestandardRules();
                return rules.GetByPrimaryKey(clinicalpathid, dsnumber, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
