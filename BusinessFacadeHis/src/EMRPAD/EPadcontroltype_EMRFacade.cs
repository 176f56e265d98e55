/*
 * Wraps the EPadcontroltype rules for callers: single EPadcontroltypeData entities and EntityList
 * collections are inserted, updated, deleted, saved and queried through a new EPadcontroltypeRules
 * in each method. Every operation except the last comes in pairs, one without and one with a
 * Nullable<int> otherConnectionStringIndex. That index is forwarded untouched, so the choice of
 * connection is left to the rules class. Query overloads pass ordering flags, order text, SQL text
 * and where clauses through unchanged. Any exception is rethrown as a LogonException with the
 * original as its inner exception, and the facade itself keeps no state.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// Business Facade
    /// </summary>
    public class EPadcontroltype_EMRFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// Returns whatever Int32 rules.Insert yields without inspecting it, so callers must read
        /// it by the rules class's contract. A null entity is not rejected here.
        /// </summary>
        public Int32 Insert(EPadcontroltypeData entity)
        {
            try
            {
                // Because the variable is typed as IEPadcontroltypeRules, only interface members
                // are callable, so every forwarded call must exist on that interface.
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Callers that need the underlying rules or database error must look at
                // InnerException of the LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the single-entity Insert, but the connection index is passed along as given;
        /// null is forwarded too, not replaced here.
        /// </summary>
        public Int32 Insert(EPadcontroltypeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A batch insert returns nothing, so per-entity results are not reported back. An
        /// exception raised for any entity surfaces as one LogonException.
        /// </summary>
        public void Insert(EntityList<EPadcontroltypeData> list)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert using otherConnectionStringIndex. The list is not checked for null or
        /// emptiness before forwarding.
        /// </summary>
        public void Insert(EntityList<EPadcontroltypeData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Returns the Int32 from rules.Update unchanged, with no check on the entity before
        /// forwarding.
        /// </summary>
        public Int32 Update(EPadcontroltypeData entity)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index variant of the single-entity Update; otherwise identical to the
        /// overload above.
        /// </summary>
        public Int32 Update(EPadcontroltypeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Hands the whole list to one rules.Update call. There is no return value, so affected
        /// counts are not exposed.
        /// </summary>
        public void Update(EntityList<EPadcontroltypeData> list)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update, with the extra connection index forwarded unchanged alongside the list.
        /// </summary>
        public void Update(EntityList<EPadcontroltypeData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes by the padcontrolid key string. Null or empty strings are not filtered and reach
        /// rules.Delete as given; the Int32 result is returned unchanged.
        /// </summary>
        public Int32 Delete(String padcontrolid)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Delete(padcontrolid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete using the connection index given by otherConnectionStringIndex.
        /// </summary>
        public Int32 Delete(String padcontrolid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Delete(padcontrolid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole EPadcontroltypeData is handed over, so the rules class decides which of its
        /// fields identify the row.
        /// </summary>
        public Int32 Delete(EPadcontroltypeData entity)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based delete with a connection index, both forwarded unchanged.
        /// </summary>
        public Int32 Delete(EPadcontroltypeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes a list through a single rules call and returns nothing. An exception partway
        /// through is still rethrown as one LogonException.
        /// </summary>
        public void Delete(EntityList<EPadcontroltypeData> list)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List delete, with the connection index passed through.
        /// </summary>
        public void Delete(EntityList<EPadcontroltypeData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Save differs from Insert and Update only in the rules method it calls. Any choice
        /// between inserting and updating happens inside EPadcontroltypeRules.Save.
        /// </summary>
        public void Save(EPadcontroltypeData entity)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity Save with a forwarded connection index.
        /// </summary>
        public void Save(EPadcontroltypeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves the list in one rules call, with no return value.
        /// </summary>
        public void Save(EntityList<EPadcontroltypeData> list)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List Save using the connection index given by otherConnectionStringIndex.
        /// </summary>
        public void Save(EntityList<EPadcontroltypeData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region GetAll

        /// <summary>
        /// Returns the EntityList built by rules.GetAll directly; the facade adds no paging or
        /// filtering of its own.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll()
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll on an alternate connection index, otherwise identical to the overload above.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are forwarded as given; the rules class decides how context is
        /// used for either value of isOrderBy.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds the connection index to the isOrderBy and context form of GetAll.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll(Boolean isOrderBy, String context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are forwarded as raw strings, without any checks in this facade.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The sqlText and orderBy form, with the connection index also forwarded.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll(String orderBy, String sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// whereClause is passed through as a raw string; this facade neither validates nor
        /// rewrites it.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(String whereClause)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered read using the connection index given by otherConnectionStringIndex.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(String whereClause, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the whereClause with the isOrderBy and context ordering parameters in one
        /// forwarded call.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Where clause plus ordering flag and context, on an alternate connection index.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(String whereClause, Boolean isOrderBy, String context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The three strings (whereClause, orderBy and sqlText) are forwarded in that order.
        /// Swapping them at a call site still compiles but changes what the rules class receives.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same three strings as above, plus the connection index.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(String whereClause, String orderBy, String sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// Returns a single EPadcontroltypeData for the padcontrolid key. What comes back when
        /// nothing matches is decided by rules.GetByPrimaryKey, not here.
        /// </summary>
        public EPadcontroltypeData GetByPrimaryKey(String padcontrolid)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetByPrimaryKey(padcontrolid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Primary-key read using the connection index given by otherConnectionStringIndex.
        /// </summary>
        public EPadcontroltypeData GetByPrimaryKey(String padcontrolid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetByPrimaryKey(padcontrolid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With two string arguments this sqlText overload is chosen, while an int? second argument
        /// selects the connection-index form. A bare null as the second argument is ambiguous
        /// between the two and does not compile.
        /// </summary>
        public EPadcontroltypeData GetByPrimaryKey(String padcontrolid, String sqlText)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetByPrimaryKey(padcontrolid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Primary key, sqlText and connection index forwarded together.
        /// </summary>
        public EPadcontroltypeData GetByPrimaryKey(String padcontrolid, String sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetByPrimaryKey(padcontrolid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region CustomerMethod

        /// <summary>
        /// This is the only operation offered solely with the connection-index parameter, so
        /// callers must pass a value or null explicitly. The DateTime? from the rules class is
        /// returned unchanged, so a null result passes straight through.
        /// </summary>
        public DateTime? GetPadcontroltimeByPadnameidAndStarttime(String padnameid, DateTime starttime, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadcontroltypeRules rules = new EPadcontroltypeRules();
                return rules.GetPadcontroltimeByPadnameidAndStarttime(padnameid, starttime, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
