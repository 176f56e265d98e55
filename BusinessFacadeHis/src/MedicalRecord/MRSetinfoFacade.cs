/*
 * Gives callers one entry point for inserting, updating, deleting, saving and querying
 * MRSetinfoData records, one row or a whole EntityList at a time. Each public method creates a
 * fresh MRSetinfoRules, forwards its arguments unchanged, and returns whatever that call returns.
 * Any exception from the rules layer is caught and thrown again as a LogonException that keeps the
 * original message and holds the original as its inner exception. The facade keeps no fields and
 * shares no state between calls, so there is no required call order. Each operation comes in two
 * forms, one with and one without a trailing nullable connection index.
 */
using System;
using BusinessRules.His.MedicalRecord;
using EntityData.His.MedicalRecord;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.MedicalRecord
{
    /// <summary>
    /// Holds no state of its own, so the same facade object can be reused for any number of calls;
    /// the only object living across a call is the local MRSetinfoRules each method builds.
    /// </summary>
    public class MRSetinfoFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Returns the int that MRSetinfoRules.Insert gives back, unchanged; the facade does not
        /// read or check it.
        /// </summary>
        public int Insert(MRSetinfoData entity)
        {
            try
            {
                // A new rules object is built on every call rather than kept in a field, so no
                // rules state carries from one facade call to the next.
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every exception type is caught, including one that is already a LogonException,
                // and wrapped again. Callers that catch by type therefore only ever see
                // LogonException and must look at InnerException to find the original error, whose
                // message is copied onto the wrapper.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Passes otherConnectionStringIndex straight through, null included; any meaning of null
        /// versus a number is decided inside MRSetinfoRules, not here.
        /// </summary>
        public int Insert(MRSetinfoData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The list form returns nothing, unlike the single-entity form, so callers get no count
        /// back from it.
        /// </summary>
        public void Insert(EntityList<MRSetinfoData> list)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Same pass-through as the list Insert above, with the connection index forwarded as
        /// given.
        /// </summary>
        public void Insert(EntityList<MRSetinfoData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns the rules layer's int result for a single entity unchanged.
        /// </summary>
        public int Update(MRSetinfoData entity)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Single-entity Update with the nullable index handed on untouched.
        /// </summary>
        public int Update(MRSetinfoData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// List Update forwards the whole EntityList in one rules call and discards nothing, since
        /// the rules call returns void here.
        /// </summary>
        public void Update(EntityList<MRSetinfoData> list)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// List Update that also carries the connection index through.
        /// </summary>
        public void Update(EntityList<MRSetinfoData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Deletes by the two key parts, baseinfoid and id, passed in that order to
        /// MRSetinfoRules.Delete; the int comes back from the rules call as is.
        /// </summary>
        public int Delete(string baseinfoid, int id)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Delete(baseinfoid, id);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based Delete with the index passed as the third argument, matching the order the
        /// rules method takes.
        /// </summary>
        public int Delete(string baseinfoid, int id, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Delete(baseinfoid, id, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Entity form of Delete; which fields of the entity are used is decided by MRSetinfoRules.
        /// </summary>
        public int Delete(MRSetinfoData entity)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Entity Delete with the connection index forwarded.
        /// </summary>
        public int Delete(MRSetinfoData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// List Delete hands the EntityList over unchanged and returns nothing.
        /// </summary>
        public void Delete(EntityList<MRSetinfoData> list)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// List Delete with the index forwarded.
        /// </summary>
        public void Delete(EntityList<MRSetinfoData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Every Save overload returns void, so unlike Insert and Update no result value reaches
        /// the caller.
        /// </summary>
        public void Save(MRSetinfoData entity)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Single-entity Save with the index passed through.
        /// </summary>
        public void Save(MRSetinfoData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// List Save forwards the collection in one call.
        /// </summary>
        public void Save(EntityList<MRSetinfoData> list)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// List Save with the connection index as second argument.
        /// </summary>
        public void Save(EntityList<MRSetinfoData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The parameterless read; the returned EntityList is whatever the rules layer builds, with
        /// no filtering or copying here.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll()
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// GetAll with only the nullable index. A bare null argument resolves to this overload
        /// because it is the only one-parameter GetAll.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll(Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The bool isOrderBy and the context string go to MRSetinfoRules in the same order; the
        /// facade does not look at either value.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Adds the index as the third argument to the isOrderBy form.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll(bool isOrderBy, string context, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// GetAll(string, string) and GetAll(bool, string) share an arity; a literal null first
        /// argument picks this string overload, because bool cannot take null.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// String-ordering GetAll with the index appended.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The whereClause text goes to MRSetinfoRules exactly as the caller wrote it; the facade
        /// does no building or escaping of it.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Filtered read with the connection index as the second argument.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Combines the filter with the isOrderBy and context pair, in the same parameter order as
        /// the matching GetAll.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Filter, ordering flag, context and index, all passed through in order.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause, bool isOrderBy, string context, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Filter plus the two string arguments, orderBy and sqlText, forwarded unchanged in that
        /// order.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The four-argument string form with the index last.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Looks up one record by its two-part key; whatever MRSetinfoRules returns, including a
        /// missing-row result, is handed back without checks.
        /// </summary>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetByPrimaryKey(baseinfoid, id);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Calling GetByPrimaryKey(baseinfoid, id, null) does not compile, because null fits both
        /// this Int32? overload and the string sqlText overload below. Callers must cast the null
        /// to pick one.
        /// </summary>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetByPrimaryKey(baseinfoid, id, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes a caller-supplied sqlText along with the key; as with the other overloads, the
        /// text reaches the rules layer untouched.
        /// </summary>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetByPrimaryKey(baseinfoid, id, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The fullest key lookup, with sqlText and the index together, so a literal null in either
        /// slot resolves without ambiguity.
        /// </summary>
        public MRSetinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                MRSetinfoRules rules = new MRSetinfoRules();
                return rules.GetByPrimaryKey(baseinfoid, id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
