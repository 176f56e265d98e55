/*
 * Forwards create, update, delete, save and query calls for MRSetupData records to a new
 * MRSetupRules object on every call, and returns that object's result unchanged. The facade holds
 * no state between calls, so the methods can be called in any order. Every operation has a twin
 * that also takes a nullable otherConnectionStringIndex, which is forwarded as given; the shorter
 * form calls the rules method without it. Each body catches any exception and rethrows it as a
 * LogonException that keeps the original as its inner exception. Callers therefore need to handle
 * only that one exception type, whatever failed below.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.MedicalRecord;

namespace BusinessFacade.His.MedicalRecord
{
    /// <summary>
    /// The class declares no fields of its own. Each method builds and drops its own MRSetupRules,
    /// so concurrent callers of one instance share nothing at this layer.
    /// </summary>
    public class MRSetupFacade : BusinessFacadeBase
    {

        #region Insert

        /// <summary>
        /// The int comes straight from MRSetupRules.Insert. The facade neither checks it nor turns
        /// any value of it into an error.
        /// </summary>
        public int Insert(MRSetupData entity)
        {
            // The MRSetupRules constructor runs inside the try, so a failure while building the
            // rules object is wrapped the same way as a failure in the call itself.
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Insert(entity);
            }
            catch(Exception ex)
            {
                // catch (Exception) matches every type, including a LogonException raised further
                // down, which is then wrapped a second time. The new exception copies ex.Message,
                // and the original with its own stack trace stays reachable through
                // InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The index is not defaulted or checked here. A caller passing 2 reaches rule.Insert with
        /// 2, and one passing null reaches it with null rather than being routed to the
        /// one-argument overload.
        /// </summary>
        public int Insert(MRSetupData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list form returns nothing, so any per-item outcome from the rules layer is not
        /// visible to the caller. If a failure happens partway, it surfaces as one LogonException,
        /// and this method does nothing to undo items already handled.
        /// </summary>
        public void Insert(EntityList<MRSetupData> list)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same forwarding as the list form above, with the connection index passed through as
        /// given.
        /// </summary>
        public void Insert(EntityList<MRSetupData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Returns MRSetupRules.Update's int as is, with the same wrapping of any failure.
        /// </summary>
        public int Update(MRSetupData entity)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Update(MRSetupData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like the list Insert, this gives no result, so the caller learns of a problem only
        /// through a thrown LogonException.
        /// </summary>
        public void Update(EntityList<MRSetupData> list)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<MRSetupData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// The id string goes to MRSetupRules.Delete untouched; null or empty ids are not filtered
        /// here. A call written as Delete(null) does not compile, because null converts equally
        /// well to string, MRSetupData and EntityList&lt;MRSetupData&gt;. The caller must cast, for
        /// example Delete((string)null).
        /// </summary>
        public int Delete(string id)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Delete(id);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete(null, 1) is ambiguous in the same way between the string and MRSetupData forms,
        /// so the first argument needs a typed value.
        /// </summary>
        public int Delete(string id, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Delete(id, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by passing the whole entity rather than a key. Which fields identify the row is
        /// decided by MRSetupRules.
        /// </summary>
        public int Delete(MRSetupData entity)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Delete(MRSetupData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Void like the other list forms, so the count of affected items is not reported back.
        /// </summary>
        public void Delete(EntityList<MRSetupData> list)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<MRSetupData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Save

        /// <summary>
        /// Unlike the single-entity Insert, Update and Delete, Save returns nothing, so success is
        /// known only by the absence of an exception.
        /// </summary>
        public void Save(MRSetupData entity)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as Save(entity), with the connection index forwarded unchanged.
        /// </summary>
        public void Save(MRSetupData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<MRSetupData> list)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<MRSetupData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll
        /// <summary>
        /// Returns whatever list MRSetupRules.GetAll builds, including null if that is what it
        /// returns. No copy or filtering happens in the facade.
        /// </summary>
        public EntityList<MRSetupData> GetAll()
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<MRSetupData> GetAll(Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload choice depends on the first argument's type: GetAll(true, "x") binds here,
        /// while GetAll("a", "b") binds to the orderBy/sqlText form below.
        /// </summary>
        public EntityList<MRSetupData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<MRSetupData> GetAll(bool isOrderBy, string context, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are both plain strings and are passed on in this order. Swapping
        /// them still compiles, and the values reach the rules layer in the swapped positions.
        /// </summary>
        public EntityList<MRSetupData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<MRSetupData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// The where-clause text is forwarded verbatim to MRSetupRules.Get, which alone decides how
        /// it is used.
        /// </summary>
        public EntityList<MRSetupData> Get(string whereClause)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<MRSetupData> Get(string whereClause, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same where clause combined with the isOrderBy/context pair used by GetAll(bool,
        /// string).
        /// </summary>
        public EntityList<MRSetupData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<MRSetupData> Get(string whereClause, bool isOrderBy, string context, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause, orderBy and sqlText are three strings forwarded positionally, so argument
        /// order is the only thing that tells them apart.
        /// </summary>
        public EntityList<MRSetupData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<MRSetupData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// Returns the single MRSetupData produced by MRSetupRules.GetByPrimaryKey as is.
        /// </summary>
        public MRSetupData GetByPrimaryKey(string id)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetByPrimaryKey(id);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetByPrimaryKey("1", null) does not compile, because null fits both this Int32? overload
        /// and the string sqlText overload, and neither conversion is better. A caller must write
        /// (int?)null or (string)null.
        /// </summary>
        public MRSetupData GetByPrimaryKey(string id, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetByPrimaryKey(id, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds caller-supplied sqlText to the key lookup. The text is handed over unchanged.
        /// </summary>
        public MRSetupData GetByPrimaryKey(string id, string sqlText)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetByPrimaryKey(id, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Most specific lookup: key, custom sqlText and connection index, all forwarded in that
        /// order.
        /// </summary>
        public MRSetupData GetByPrimaryKey(string id, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.MedicalRecord.MRSetupRules rule = new BusinessRules.His.MedicalRecord.MRSetupRules();
                return rule.GetByPrimaryKey(id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
