/*
 * Passes each create, update, delete, save and query request for CPPatientsdoctorData entities to
 * a new CPPatientsdoctorRules object, used through the ICPPatientsdoctorRules interface, and
 * returns whatever the rules return. Every operation comes in a pair: one overload uses the
 * default connection, and the other takes otherConnectionStringIndex and passes it through
 * untouched. Each method builds its own rules object, so the facade keeps no state between calls.
 * Any exception from the rules is caught and rethrown as a LogonException that keeps the original
 * message and holds the original exception as its inner exception. Only the list Save without an
 * index does work of its own: it trims the list before saving and resets it afterwards.
 */
using System;
using System.Linq;
using IBusinessRules.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.ClinicalPathway
{
    ///<summary>
    ///类型名：CPPatientsdoctorFacade
    ///摘要; 
    ///    该类是 CPPatientsdoctorFacade 的业务外观类.
    ///</summary>
    public class CPPatientsdoctorFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Returns the rules layer's int result for one entity unchanged. The facade adds no checks
        /// of its own, so a null entity reaches the rules as it is.
        /// </summary>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity)
        {
            // The try covers both building the rules object and the call, so a failure in either
            // is wrapped in the same way.
            try
            {
                // Typed as the interface, so only ICPPatientsdoctorRules members are used here. A
                // new rules object is created on every call, and none is reused between calls.
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Insert(entity);
            }
            catch (Exception ex)
            {
                // Callers never see the original exception type, only LogonException. Its Message
                // is copied, and the real failure and its stack trace stay reachable through
                // InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like the single-entity Insert, except that otherConnectionStringIndex goes to the
        /// rules as given, null included. How a null or out-of-range index is handled is decided in
        /// the rules.
        /// </summary>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The batch insert returns nothing, so the caller gets no count of affected rows. A
        /// failure partway through is reported only as the wrapped exception.
        /// </summary>
        public void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();

                Rule.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert on the connection chosen by otherConnectionStringIndex. The list is handed
        /// over without the EditState filtering that the list Save does.
        /// </summary>
        public void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();

                Rule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the rules' int result from updating a single entity.
        /// </summary>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The connection index is forwarded without being checked here.
        /// </summary>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Hands the whole list to the rules. Unlike Save(list), the facade does not filter
        /// entities by EditState and does not reset their states afterwards.
        /// </summary>
        public void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();

                Rule.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same batch update, on the connection picked by the index.
        /// </summary>
        public void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();

                Rule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by key string. A null or empty key reaches the rules unchanged, and the int they
        /// return is passed back as it is.
        /// </summary>
        public int Delete(string patientsdoctorid)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Delete(patientsdoctorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete on the indexed connection.
        /// </summary>
        public int Delete(string patientsdoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Delete(patientsdoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by entity instead of by key. The rules decide which of the entity's fields
        /// identify the row.
        /// </summary>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based delete with the connection index forwarded.
        /// </summary>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete of the listed entities. This path is separate from the DeleteList that the
        /// list Save carries along.
        /// </summary>
        public void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                Rule.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete on the indexed connection.
        /// </summary>
        public void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                Rule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves one entity. The rules decide whether this becomes an insert or an update, and the
        /// entity's EditState is left as the rules leave it.
        /// </summary>
        public void Save(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                Rule.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity save on the indexed connection.
        /// </summary>
        public void Save(EntityData.His.ClinicalPathway.CPPatientsdoctorData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                Rule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the rules only the entities whose EditState is not UnChanged, together with the
        /// list's pending deletions. Afterwards it marks the caller's whole list as saved.
        /// </summary>
        public void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                // Example: for five entities, two edited and three UnChanged, saveList holds the
                // two edited ones. An empty list, or one with only unchanged entities, gives an
                // empty saveList, which is still passed to the rules along with the DeleteList.
                var saveList = list.Where(o => o.EditState != EntityState.UnChanged).ToEntityList();
                // The filter copies only the list's items, not its pending deletions. Assigning
                // the caller's DeleteList here is what lets removed entities reach the rules.
                saveList.DeleteList = list.DeleteList;
                Rule.Save(saveList);
                // Runs only after Rule.Save returns. If Rule.Save throws, control jumps to the
                // catch, the caller's list keeps its edit states and DeleteList, and the same list
                // can be saved again. In the five-entity example, all five end UnChanged.
                list.ForEach(o => o.EditState = EntityState.UnChanged);
                // Cleared after the save so that saving the same list again does not resend the
                // same deletions.
                list.DeleteList.Clear();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the Save without an index, this overload gives the rules the whole list
        /// unfiltered. It does not reset EditState or clear DeleteList here.
        /// </summary>
        public void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                Rule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every record the rules return for the default connection. The facade does no
        /// filtering.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> GetAll()
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same full fetch, on the connection chosen by the index.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are forwarded as they are. What context holds and how ordering is
        /// applied are left to the rules.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The ordered full fetch, with the connection index passed along.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are forwarded unchanged, and the rules decide how they shape the
        /// query.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same sqlText-based fetch, with the connection index added.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause goes to the rules as a raw string that the facade neither checks nor alters.
        /// What comes back when nothing matches is whatever the rules return.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> Get(string whereClause)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered fetch on the indexed connection.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the raw where clause with the isOrderBy and context pair used by GetAll.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same as above, with the connection index forwarded.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered fetch with orderBy and sqlText passed through untouched.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The same as above, with the connection index forwarded.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up one entity by key. The rules decide whether a missing key gives null or an
        /// error, so check the result before use.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetByPrimaryKey(patientsdoctorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup on the indexed connection.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetByPrimaryKey(patientsdoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup with an extra sqlText string that is forwarded to the rules unchanged.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetByPrimaryKey(patientsdoctorid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup with both sqlText and the connection index passed through.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientsdoctorRules Rule = new CPPatientsdoctorRules();
                return Rule.GetByPrimaryKey(patientsdoctorid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
