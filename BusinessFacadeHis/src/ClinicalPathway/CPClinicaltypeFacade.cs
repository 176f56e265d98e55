/*
 * Create, update, delete, save and query operations for CPClinicaltypeData entities are exposed by
 * forwarding each call to a freshly created CPClinicaltypeRules and passing its result back
 * untouched. Every method has the same shape: it builds the rules object, calls the matching
 * overload with the same arguments, and turns any exception into a LogonException whose message
 * and inner exception come from the original. Operations come in pairs, one plain and one with a
 * nullable otherConnectionStringIndex that is handed down as given, so the choice of connection is
 * left to the rules layer. The facade keeps no fields, so calls are independent and can be made in
 * any order.
 */
namespace BusinessFacade.His.ClinicalPathway
{
    using System;

    using EntityData.His.ClinicalPathway;

    using IBusinessRules.His.ClinicalPathway;

    using SystemFramework.NewCommon;

    using Sylatro.ExceptionManagement;

    /// <summary>
    /// Inherits from BusinessFacadeBase, but the methods below use nothing from it directly and
    /// each works only through a new CPClinicaltypeRules.
    /// </summary>
    public class CPClinicaltypeFacade : BusinessFacadeBase
    {
        /// <summary>
        /// This is the single-entity insert, and the int it returns is whatever the rules layer
        /// returns, with no check or translation here.
        /// </summary>
        public int Insert(CPClinicaltypeData entity)
        {
            try
            {
                // A new rules object per call means nothing carries over between calls, and
                // concurrent callers on one facade instance never share a rules instance.
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Insert(entity);
            }
            catch (Exception e)
            {
                // Passing e as the inner exception keeps the original type and stack trace
                // reachable through InnerException. Only the outer type changes, so callers that
                // catch a specific data exception type will see LogonException instead.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This works like the plain Insert with an added connection index. A null index is not
        /// converted here; it goes down as null and the rules layer decides what it means.
        /// </summary>
        public int Insert(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// In this batch form the whole EntityList is passed in one call and nothing is returned,
        /// so a failure shows up to the caller only as an exception.
        /// </summary>
        public void Insert(EntityList<CPClinicaltypeData> list)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Insert(list);
            }
            catch (Exception e)
            {
                // No rollback or cleanup happens here on failure, so any partial effect of the
                // batch is whatever the rules layer left behind.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The index applies to the whole batch call, and this method offers no way to send
        /// different items of the list to different connections.
        /// </summary>
        public void Insert(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The Update overloads mirror the Insert overloads one for one: an entity or an
        /// EntityList, each with and without a connection index.
        /// </summary>
        public int Update(CPClinicaltypeData entity)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Update(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public int Update(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void Update(EntityList<CPClinicaltypeData> list)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Update(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// As with batch Insert, the list overload of Update returns nothing, while the
        /// single-entity Update returns an int.
        /// </summary>
        public void Update(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The row is identified by two strings, clinicaltypeid and clinicalpathid, in that order.
        /// Because both are strings, swapped arguments still compile and are passed on swapped.
        /// </summary>
        public int Delete(string clinicaltypeid, string clinicalpathid)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Delete(clinicaltypeid, clinicalpathid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The connection index comes last after the two key strings, the same position it takes in
        /// every other overload.
        /// </summary>
        public int Delete(string clinicaltypeid, string clinicalpathid, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Delete(clinicaltypeid, clinicalpathid, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// In this entity form of Delete the facade does not read the key out of the entity; it
        /// hands the whole object on.
        /// </summary>
        public int Delete(CPClinicaltypeData entity)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Delete(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public int Delete(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This batch delete has no result value, unlike the single-entity forms, which return an
        /// int.
        /// </summary>
        public void Delete(EntityList<CPClinicaltypeData> list)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Delete(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void Delete(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Save is void in every form, so unlike Insert and Update it gives the caller no int back.
        /// </summary>
        public void Save(CPClinicaltypeData entity)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Save(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void Save(CPClinicaltypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// In this batch save, as in the other batch forms, the list is sent down in one call
        /// instead of being looped over here.
        /// </summary>
        public void Save(EntityList<CPClinicaltypeData> list)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Save(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void Save(EntityList<CPClinicaltypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The query overloads return EntityList&lt;CPClinicaltypeData&gt; straight from the rules
        /// layer, and the facade neither copies nor filters the list.
        /// </summary>
        public EntityList<CPClinicaltypeData> GetAll()
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This overload takes only a connection index, with no filter or ordering. A single int
        /// argument binds here because the other GetAll overloads need two or three arguments.
        /// </summary>
        public EntityList<CPClinicaltypeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// isOrderBy and context are forwarded together, and the ordering they produce is decided
        /// below.
        /// </summary>
        public EntityList<CPClinicaltypeData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public EntityList<CPClinicaltypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// orderBy and sqlText are passed on exactly as given, with no checking or changes here.
        /// </summary>
        public EntityList<CPClinicaltypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public EntityList<CPClinicaltypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// whereClause is forwarded as the exact string given, and nothing here validates or
        /// rewrites it.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public EntityList<CPClinicaltypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This combines a whereClause with the isOrderBy and context pair used by GetAll.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public EntityList<CPClinicaltypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// C# picks between these string orderBy overloads and the bool-based ones by the type of
        /// the second argument, so a bool there selects the isOrderBy form.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the fullest Get form: the where, orderBy and sqlText strings and the index are
        /// passed down unchanged and in the same order.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Looks up one entity by the two-string key and returns what the rules layer gives, so a
        /// not-found result is whatever that layer returns.
        /// </summary>
        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetByPrimaryKey(clinicaltypeid, clinicalpathid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Two strings followed by an int, for example GetByPrimaryKey("A", "B", 1), bind here
        /// instead of to the sqlText overload.
        /// </summary>
        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetByPrimaryKey(clinicaltypeid, clinicalpathid, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// A string third argument selects this sqlText form and an int selects the
        /// connection-index form. A bare null literal fits both, so it does not compile without a
        /// cast.
        /// </summary>
        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, string sqlText)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetByPrimaryKey(clinicaltypeid, clinicalpathid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the most specific lookup, and the key, sqlText and connection index are all
        /// forwarded unchanged in one call.
        /// </summary>
        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                BusinessRules.His.ClinicalPathway.CPClinicaltypeRules rules = new BusinessRules.His.ClinicalPathway.CPClinicaltypeRules();

                return rules.GetByPrimaryKey(clinicaltypeid, clinicalpathid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                // The same wrapping applies here as everywhere else, so a failed lookup reaches
                // callers only as LogonException and never as the original exception type.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
