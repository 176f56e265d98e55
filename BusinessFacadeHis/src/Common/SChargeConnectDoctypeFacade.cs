/*
 * Provides typed insert, update, delete, save and query operations for SChargeConnectDoctypeData
 * entities. Each forwards to a new SChargeConnectDoctypeRules held through the
 * ISChargeConnectDoctypeRules interface. Almost every operation comes in a pair: one form without,
 * and one with, a trailing int? otherConnectionStringIndex that is handed to the rules object
 * unchanged, null included. Records are keyed by the two strings chargekindid and doctype. No
 * fields are kept, so calls share no state, and every method rethrows any failure as
 * LogonException with the original message and exception.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;
using EntityData.His.Common;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Derives from BusinessFacadeBase. No constructor is declared, so the compiler-supplied
    /// parameterless one runs and calls the base parameterless constructor.
    /// </summary>
    public class SChargeConnectDoctypeFacade : BusinessFacadeBase
	{
        /// <summary>
        /// Single-entity inserts return the int produced by the rules layer unchanged, while the
        /// EntityList forms below return nothing.
        /// </summary>
        public int Insert(SChargeConnectDoctypeData entity)
        {
            try
            {
                // Because the local is typed as the interface, only members declared on
                // ISChargeConnectDoctypeRules can be called. The concrete object is still built
                // per call and dropped afterwards.
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Catches everything, including a failure in the rules constructor, and passes the
                // message and the original exception to LogonException. Callers therefore see that
                // type whatever failed underneath.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Passing null for the index still binds to this overload, and the null reaches the rules
        /// layer, which decides what it means. To insert without an index, call the one-argument
        /// form.
        /// </summary>
        public int Insert(SChargeConnectDoctypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Hands the whole EntityList to the rules layer in one call. Per-item handling, and what
        /// an empty list does, are left to it.
        /// </summary>
        public void Insert(EntityList<SChargeConnectDoctypeData> list)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Insert(EntityList<SChargeConnectDoctypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Like Insert, single-entity Update returns the rules layer's int as is, and the list
        /// forms return nothing.
        /// </summary>
        public int Update(SChargeConnectDoctypeData entity)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Update(SChargeConnectDoctypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Update(EntityList<SChargeConnectDoctypeData> list)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Update(EntityList<SChargeConnectDoctypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The key strings go in the order chargekindid, doctype. Swapping them still compiles
        /// because both are strings, so callers must keep the order. Delete("a", "b") binds here,
        /// not to the entity form.
        /// </summary>
        public int Delete(string chargekindid,string doctype)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Delete(chargekindid,doctype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Delete("a", "b", null) binds here, because this is the only three-argument Delete.
        /// </summary>
        public int Delete(string chargekindid,string doctype, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Delete(chargekindid,doctype,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes using the whole entity instead of its key strings. Delete(entity, null) reaches
        /// the overload below, since no other two-argument form takes an entity first.
        /// </summary>
        public int Delete(SChargeConnectDoctypeData entity)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(SChargeConnectDoctypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// List deletes return no count, unlike the key and entity forms above.
        /// </summary>
        public void Delete(EntityList<SChargeConnectDoctypeData> list)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Delete(EntityList<SChargeConnectDoctypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Save returns nothing, unlike single-entity Insert, Update and Delete, so the caller gets
        /// no count. What Save does with the entity is defined by the rules layer.
        /// </summary>
        public void Save(SChargeConnectDoctypeData entity)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Save(SChargeConnectDoctypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The EntityList is forwarded whole, as with the list forms of Insert, Update and Delete.
        /// </summary>
        public void Save(EntityList<SChargeConnectDoctypeData> list)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Save(EntityList<SChargeConnectDoctypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                rules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Reads without filter or ordering arguments and returns the EntityList built by the rules
        /// layer.
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> GetAll()
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                // The indexed GetAll has a single parameter, so GetAll(null) binds here.
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// GetAll(true, "x") binds to this bool form. GetAll(null, "x") binds to the string orderBy
        /// form below, because a bool cannot be null.
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Ordering is given here as an orderBy string plus sqlText, forwarded in that order
        /// without checks.
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetAll(orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get adds whereClause in front of the same choices as GetAll: bool with context, or
        /// orderBy with sqlText, each optionally followed by the index.
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Get(whereClause,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Get("w", true, "c") binds here. Get("w", null, "c") binds to the orderBy string form,
        /// because null cannot convert to bool.
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy,string context)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Get(whereClause,isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy,string context, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Get(whereClause,orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取某一条带入参，带出参实体
        /// </summary>
        public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype)
        {
            // Returns the single entity for the key pair. Whatever the rules layer gives for a
            // missing key is passed straight back.
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetByPrimaryKey(chargekindid,doctype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取某一条带入参，带出参实体
        /// </summary>
        public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype, int? otherConnectionStringIndex)
        {
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetByPrimaryKey(chargekindid,doctype,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取某一条带入参，带出参实体
        /// </summary>
        public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype, string sqlText)
        {
            // GetByPrimaryKey("a", "b", null) does not compile, because null converts equally well
            // to sqlText here and to the int? index of the previous overload. Cast the null to
            // pick one.
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetByPrimaryKey(chargekindid,doctype,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取某一条带入参，带出参实体
        /// </summary>
        public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype, string sqlText, int? otherConnectionStringIndex)
        {
            // This is the only form taking both sqlText and the index, so a null in either slot is
            // unambiguous.
            try
            {
                ISChargeConnectDoctypeRules rules = new SChargeConnectDoctypeRules();
                return rules.GetByPrimaryKey(chargekindid,doctype,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
