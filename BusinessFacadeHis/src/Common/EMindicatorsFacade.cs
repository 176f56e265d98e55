/*
 * Exposes create, update, delete, save and query operations on EMindicatotsData records by
 * forwarding each call to a new EMindicatorsRules instance, typed as IEMindicatorsRules. No field
 * or state is kept between calls: each method builds its rules object, makes one call and returns
 * the result as given. Every operation comes in two forms, one of which adds a nullable
 * otherConnectionStringIndex that is passed on unchanged. Any exception from the rules layer
 * reaches the caller as a LogonException built from the original message and exception.
 */
using System;
using System.Data.OleDb;
using IBusinessRules.His.Common;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 异常指标项表
    /// </summary>
    public class EMindicatorsFacade
        : BusinessFacadeBase
    {
        #region EMindicators

        /// <summary>
        /// Returns the int from the rules layer's Insert unchanged; the facade adds no checks, so a
        /// null entity reaches EMindicatorsRules as is.
        /// </summary>
        public int Insert(EntityData.His.Common.EMindicatotsData entity)
        {
            try
            {
                // The variable is typed as IEMindicatorsRules, so calls here go through the
                // interface, while the concrete EMindicatorsRules is chosen at this construction.
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Callers see only LogonException, not the original exception type; the caught
                // exception's message is copied so its text survives.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The nullable index is forwarded even when it is null; whatever it means is handled
        /// inside the rules layer, not here.
        /// </summary>
        public int Insert(EntityData.His.Common.EMindicatotsData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// In the batch form, the whole EntityList goes to the rules layer in one call and nothing
        /// is returned, so per-item results are not visible to the caller.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This is the same batch insert with the connection index passed through; an exception
        /// from the rules call surfaces as a single LogonException.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Update mirrors Insert: it takes one entity, passes the int result back untouched and
        /// converts exceptions to LogonException.
        /// </summary>
        public int Update(EntityData.His.Common.EMindicatotsData entity)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(EntityData.His.Common.EMindicatotsData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                // The entity and index keep their order here; dropping the index would bind the
                // one-argument Update instead.
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List updates return void, unlike the single-entity Update, so a caller who needs a
        /// result must update items one at a time.
        /// </summary>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by a primary key string; the value is handed to the rules layer without trimming
        /// or null checks.
        /// </summary>
        public int Delete(string indicatorsid)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Delete(indicatorsid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string indicatorsid, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Delete(indicatorsid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// In the entity overload, the rules layer, not this class, decides which of the entity's
        /// values identify the row.
        /// </summary>
        public int Delete(EntityData.His.Common.EMindicatotsData entity)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(EntityData.His.Common.EMindicatotsData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A null list is forwarded too; if the rules layer throws on it, the caller sees
        /// LogonException.
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Save returns nothing, and this class does not choose between insert and update; any such
        /// choice is made by the rules layer.
        /// </summary>
        public void Save(EntityData.His.Common.EMindicatotsData entity)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityData.His.Common.EMindicatotsData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// One try surrounds the whole batch call, so an exception from any item ends it as a
        /// LogonException.
        /// </summary>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the rules layer's EntityList object as is; the facade neither copies nor filters
        /// it.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> GetAll()
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> GetAll(System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With two arguments, the overload depends on the first: a bool binds here, and a string
        /// binds to the orderBy/sqlText form below. GetAll(null, null) also binds there, since bool
        /// is not nullable.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> GetAll(bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are plain strings passed through untouched; the facade builds no SQL
        /// itself.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> GetAll(string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause goes to the rules layer as raw text; no escaping or parameter handling
        /// happens in this class.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> Get(string whereClause, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the where filter with the bool/context pair from GetAll; a null third argument
        /// still binds here when the second argument is a bool.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> Get(string whereClause, bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With a string second argument, including a literal null, calls bind to this overload
        /// rather than the bool form above.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This is the widest Get form: the filter, ordering, SQL text and connection index all
        /// pass through in the same order.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.EMindicatotsData> Get(string whereClause, string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the single entity the rules layer gives for the key; what comes back when no row
        /// matches is decided there.
        /// </summary>
        public EntityData.His.Common.EMindicatotsData GetByPrimaryKey(string indicatorsid)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetByPrimaryKey(indicatorsid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A literal null as the second argument fits both this overload and the sqlText one below,
        /// so the compiler reports an ambiguous call; cast it, for example as (int?)null.
        /// </summary>
        public EntityData.His.Common.EMindicatotsData GetByPrimaryKey(string indicatorsid
            , System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetByPrimaryKey(indicatorsid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// sqlText is forwarded beside the key without being inspected here.
        /// </summary>
        public EntityData.His.Common.EMindicatotsData GetByPrimaryKey(string indicatorsid
            , string sqlText)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetByPrimaryKey(indicatorsid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This is the same lookup with both SQL text and a connection index; the three arguments
        /// keep their order on the way to the rules layer.
        /// </summary>
        public EntityData.His.Common.EMindicatotsData GetByPrimaryKey(string indicatorsid
            , string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.IEMindicatorsRules rules = new EMindicatorsRules();
                return rules.GetByPrimaryKey(indicatorsid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
