/*
 * Forwards create, update, delete, save and query requests for requisition records to a new
 * HISRequisitionRules per call, typed as IHISRequisitionRules. Arguments, including the optional
 * connection-string index, reach the rules layer unchanged, and results come back unchanged.
 * Single-entity Insert, Update and Delete return an Int32, while list writes and every Save return
 * nothing. Queries return an EntityList or one HISRequisitionData, except GetById and GetBytestId,
 * which return a DataSet.
 */
using System;
using System.Data;
using IBusinessRules.His.Common;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Facade over IHISRequisitionRules; it derives from BusinessFacadeBase, not MarshalByRefObject
    /// as the sibling facades do.
    /// </summary>
    public class HISRequisitionFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Every operation comes in pairs: one form uses the default connection, the other takes
        /// otherConnectionStringIndex to pick another connection string.
        /// </summary>
        public Int32 Insert(HISRequisitionData entity)
        {
            // Construction is inside the try, so a failing HISRequisitionRules constructor is also
            // rethrown as LogonException. The same holds in every member below.
            try
            {
                // Typed through the interface, so only IHISRequisitionRules members are called; a
                // new instance is made per call and none is shared between calls.
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The Int32 is the rules layer's own result for the insert and is given back
                // without interpretation.
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Wraps any failure in LogonException, keeping the message and the inner
                // exception; callers catch this one type for every overload.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A null otherConnectionStringIndex is passed on unchanged; what null selects is decided
        /// by the rules layer.
        /// </summary>
        public Int32 Insert(HISRequisitionData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            // The body matches the one-argument Insert apart from the index, so a change to one
            // form should be mirrored in its pair.
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Both a null and a set index go through as Nullable<Int32>. The facade never
                // substitutes a default.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // The index-taking form wraps failures the same way, so one catch for
                // LogonException covers both forms.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert returns nothing, unlike the single-entity form, which returns an Int32 from
        /// the rules layer.
        /// </summary>
        public void Insert(EntityList<HISRequisitionData> list)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The whole list goes over in one call, so any per-item loop or transaction is the
                // rules layer's. An empty or null list is not checked here.
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert on a chosen connection. Like the default batch form, it gives no count
        /// back.
        /// </summary>
        public void Insert(EntityList<HISRequisitionData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The Int32 result comes straight from the rules layer and is not checked here.
        /// </summary>
        public Int32 Update(HISRequisitionData entity)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // A caller that needs to know whether a row changed must read this returned value
                // itself.
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as Update(entity) but on the connection selected by the index.
        /// </summary>
        public Int32 Update(HISRequisitionData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<HISRequisitionData> list)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // No result comes back, so a failure on any item shows only as LogonException.
                // What was already written before the failure is left to the rules layer.
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update on a chosen connection, with the same lack of a returned count.
        /// </summary>
        public void Update(EntityList<HISRequisitionData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete by id string; the entity and list overloads below reach the same rules layer
        /// through different members.
        /// </summary>
        public Int32 Delete(String id)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The id goes through as given, and an empty or null id is not rejected at this
                // layer.
                return rules.Delete(id);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Id-based delete on the connection picked by the index.
        /// </summary>
        public Int32 Delete(String id, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.Delete(id, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public Int32 Delete(HISRequisitionData entity)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The rules layer, not this facade, decides which fields of the entity identify
                // the row to remove.
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based delete on a chosen connection, returning the rules layer's Int32.
        /// </summary>
        public Int32 Delete(HISRequisitionData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<HISRequisitionData> list)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Batch delete returns nothing, unlike the id and entity forms, which return an
                // Int32.
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete on a chosen connection.
        /// </summary>
        public void Delete(EntityList<HISRequisitionData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Save returns no count, so callers learn of failure only through LogonException.
        /// </summary>
        public void Save(HISRequisitionData entity)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Save is separate from Insert and Update here. Whether a given entity is inserted
                // or updated is chosen by the rules layer.
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity Save on the connection selected by the index.
        /// </summary>
        public void Save(HISRequisitionData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<HISRequisitionData> list)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Saves the whole list in one rules call, with no per-item handling in the facade.
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List Save on a chosen connection.
        /// </summary>
        public void Save(EntityList<HISRequisitionData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<HISRequisitionData> GetAll()
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // No filter or ordering argument is sent, so the rules layer's defaults decide
                // which records come back and in what order.
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unfiltered fetch on the connection picked by the index.
        /// </summary>
        public EntityList<HISRequisitionData> GetAll(Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are passed through uninterpreted; how they shape ordering is
        /// decided by the rules layer.
        /// </summary>
        public EntityList<HISRequisitionData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The flag and context string go over as a pair, so a call with isOrderBy false
                // still carries whatever context is given.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ordered or unordered fetch on a chosen connection.
        /// </summary>
        public EntityList<HISRequisitionData> GetAll(Boolean isOrderBy, String context, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText reach the rules layer unchanged; this facade does not check or
        /// escape them.
        /// </summary>
        public EntityList<HISRequisitionData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // This overload binds when both arguments are strings, so passing a bool first
                // selects the isOrderBy form instead.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// String-ordered fetch on a chosen connection.
        /// </summary>
        public EntityList<HISRequisitionData> GetAll(String orderBy, String sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause is forwarded as given; building a valid and properly quoted clause is the
        /// caller's job.
        /// </summary>
        public EntityList<HISRequisitionData> Get(String whereClause)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Unlike GetAll, Get narrows the rows by whereClause before returning the
                // EntityList.
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered fetch on the connection picked by the index.
        /// </summary>
        public EntityList<HISRequisitionData> Get(String whereClause, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<HISRequisitionData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Adds the same isOrderBy and context pair as GetAll to a filtered query.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered, flag-ordered fetch on a chosen connection.
        /// </summary>
        public EntityList<HISRequisitionData> Get(String whereClause, Boolean isOrderBy, String context, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines a caller-built where clause, order and SQL text; none of the three is checked
        /// here.
        /// </summary>
        public EntityList<HISRequisitionData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The order and SQL text are separate strings, so each can be varied independently
                // of the filter.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filter, order and SQL text on the connection picked by the index.
        /// </summary>
        public EntityList<HISRequisitionData> Get(String whereClause, String orderBy, String sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a single entity rather than a list; what comes back when no row matches is
        /// decided by the rules layer.
        /// </summary>
        public HISRequisitionData GetByPrimaryKey(String id)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Keyed by the requisition id string, not by a where clause.
                return rules.GetByPrimaryKey(id);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Primary-key lookup on a chosen connection.
        /// </summary>
        public HISRequisitionData GetByPrimaryKey(String id, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.GetByPrimaryKey(id, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// sqlText is forwarded unchanged together with the id.
        /// </summary>
        public HISRequisitionData GetByPrimaryKey(String id, String sqlText)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // The SQL text accompanies the key, so the rules layer receives both for a single
                // lookup.
                return rules.GetByPrimaryKey(id, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup with SQL text on the connection selected by the index.
        /// </summary>
        public HISRequisitionData GetByPrimaryKey(String id, String sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                return rules.GetByPrimaryKey(id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the entity-returning members, GetById and GetBytestId return a raw DataSet from
        /// the rules layer.
        /// </summary>
        public DataSet GetById(String Inpatientid)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Inpatientid is the only lookup value, and no connection-index form of this
                // member exists.
                return rules.GetById(Inpatientid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Looks up by the testid given; the result shape is the rules layer's DataSet.
        /// </summary>
        public DataSet GetBytestId(String testid)
        {
            try
            {
                IHISRequisitionRules rules = new HISRequisitionRules();
                // Has one form only, with no index overload, so it always uses the default
                // connection path in the rules layer.
                return rules.GetBytestId(testid);
            }
            catch (Exception ex)
            {
                // The last member wraps failures the same way, so LogonException is the only
                // exception type any member of this facade throws.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

    }
}
