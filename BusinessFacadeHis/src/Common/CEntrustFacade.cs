/*
 * Exposes create, update, delete, save and query operations on CEntrustData records by passing
 * every call straight to a newly built CEntrustRules object, held through the ICEntrustRules
 * interface. Each operation comes in a pair: one form without and one form with a nullable
 * otherConnectionStringIndex, which is forwarded untouched so the rules layer decides which
 * database it reaches. The class declares no fields, so nothing is shared between calls and no
 * call order is required. Any exception raised below is rethrown as a LogonException with the same
 * message, and the original exception is kept as the inner exception.
 */
using System;
using BusinessRules.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Derives from BusinessFacadeBase, but the methods shown use nothing from that base and rely
    /// only on the rules layer.
    /// </summary>
    public class CEntrustFacade:BusinessFacadeBase
    {
        //插入EntityData对象
        public int Insert(CEntrustData entity)
        {
            // The try block covers building the rules object as well as the call, so a failure
            // while constructing CEntrustRules is wrapped the same way as a failure inside Insert.
            try
            {
                // A new rules object is made on every call and dropped afterwards; the facade
                // keeps no reference to it, so no state carries from one call to the next.
                ICEntrustRules rules = new CEntrustRules();
                // The int returned by the rules layer is handed back unchanged; the facade does
                // not inspect or adjust it.
                return rules.Insert(entity);
            }
            catch (Exception exception)
            {
                // Wrapping turns every exception type into LogonException with the same message,
                // so callers that need the original type, such as a database error, must read
                // InnerException, which also keeps the original stack trace.
                throw new LogonException(exception.Message, exception);
            }
        }
        //插入EntityData对象,指定数据库的索引
        public int Insert(CEntrustData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                // A null index is passed on as null; the rules layer decides what null means and
                // which connection each index selects.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //插入EntityData对象集合
        public void Insert(EntityList<CEntrustData> list)
        {
            // A literal null argument matches both the CEntrustData and EntityList overloads, so
            // the compiler reports the call as ambiguous; cast the null to choose one.
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                // The whole EntityList goes to the rules layer in one call and the facade does not
                // loop over its items, so how a failure partway through the list is handled
                // depends on CEntrustRules.
                rules.Insert(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //插入EntityData对象集合,指定数据库的索引
        public void Insert(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                // Works like the list insert above, with the connection index forwarded alongside
                // the list.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //更新
        public int Update(CEntrustData entity)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                // Update returns the int from the rules layer unchanged, just as Insert does.
                return rules.Update(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public int Update(CEntrustData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public void Update(EntityList<CEntrustData> list)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                // The list update is void, so unlike the single-entity form no count or status
                // comes back; the caller learns of a failure only through the LogonException.
                rules.Update(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public void Update(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Deletes by the entrustid key string alone, so the caller does not need to load the
        /// record first; a null or empty key is not checked here and reaches the rules layer as
        /// given.
        /// </summary>
        public int Delete(string entrustid)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Delete(entrustid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public int Delete(string entrustid, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Delete(entrustid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Entity-based delete; the rules layer decides which fields of the entity are used to find
        /// the row.
        /// </summary>
        public int Delete(CEntrustData entity)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Delete(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public int Delete(CEntrustData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// The list delete is void like the other list operations; success is signalled only by
        /// returning without an exception.
        /// </summary>
        public void Delete(EntityList<CEntrustData> list)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                rules.Delete(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public void Delete(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //是否有EntityData，有则更新，没有则添加
        public void Save(CEntrustData entity)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                // Insert and update are chosen inside the rules layer; this facade makes no
                // existence check of its own, so both paths are wrapped by the same catch.
                rules.Save(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public void Save(CEntrustData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public void Save(EntityList<CEntrustData> list)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                rules.Save(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// List save with a connection index; like the other list overloads, it returns nothing.
        /// </summary>
        public void Save(EntityList<CEntrustData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// GetAll has three pairs of overloads: no arguments, a bool with a context string, and an
        /// orderBy string with sqlText; each pair adds the connection index as its last parameter.
        /// </summary>
        public EntityList<CEntrustData> GetAll()
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<CEntrustData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// The isOrderBy flag and the context string are forwarded as a pair; the rules layer
        /// decides how context is used when isOrderBy is false.
        /// </summary>
        public EntityList<CEntrustData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<CEntrustData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// orderBy and sqlText are plain strings handed straight through; the facade adds no checks
        /// of its own, so their content reaches CEntrustRules exactly as the caller built it.
        /// </summary>
        public EntityList<CEntrustData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<CEntrustData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //重载Get(string whereClause)
        public EntityList<CEntrustData> Get(string whereClause)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Get(whereClause);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<CEntrustData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Combines the filter with the bool/context ordering form used by GetAll.
        /// </summary>
        public EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Combines the filter with the orderBy/sqlText form; all three strings go through
        /// unchanged.
        /// </summary>
        public EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns a single CEntrustData rather than a list; the rules layer decides what comes
        /// back when no row matches the key.
        /// </summary>
        public CEntrustData GetByPrimaryKey(string entrustid)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetByPrimaryKey(entrustid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        public CEntrustData GetByPrimaryKey(string entrustid, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetByPrimaryKey(entrustid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// This overload differs from the index form only by the type of its second parameter: a
        /// string selects the sqlText form, and an int or int? selects the connection-index form. A
        /// literal null matches both, so the compiler rejects it unless it is cast.
        /// </summary>
        public CEntrustData GetByPrimaryKey(string entrustid, string sqlText)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetByPrimaryKey(entrustid, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Full form: the key, sqlText and connection index are all forwarded in the same order.
        /// </summary>
        public CEntrustData GetByPrimaryKey(string entrustid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICEntrustRules rules = new CEntrustRules();
                return rules.GetByPrimaryKey(entrustid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

    }
}
