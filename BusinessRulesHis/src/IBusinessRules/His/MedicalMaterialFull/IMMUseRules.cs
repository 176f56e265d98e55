/*
 * Declares the operations on MMUseData keyed by a string useid: insert, update, delete and save
 * for one entity or an EntityList, plus filtered, unfiltered and primary-key reads. Each member
 * has a twin with a trailing int? otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.MMUseRules.
    /// </summary>
    public interface IMMUseRules
    {
        /// <summary>
        /// Insert, Update and Delete on one MMUseData return an int, while Save on one entity
        /// returns void.
        /// </summary>
        int Insert(MMUseData entity);
        int Insert(MMUseData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MMUseData> list);
        void Insert(EntityList<MMUseData> list, int? otherConnectionStringIndex);
        int Update(MMUseData entity);
        int Update(MMUseData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MMUseData> list);
        void Update(EntityList<MMUseData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete accepts the key alone or a whole MMUseData. A plain null argument matches both,
        /// so it needs a cast.
        /// </summary>
        int Delete(string useid);
        int Delete(string useid, int? otherConnectionStringIndex);
        int Delete(MMUseData entity);
        int Delete(MMUseData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MMUseData> list);
        void Delete(EntityList<MMUseData> list, int? otherConnectionStringIndex);
        void Save(MMUseData entity);
        void Save(MMUseData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MMUseData> list);
        void Save(EntityList<MMUseData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll picks its overload by argument type. A bool first argument selects the
        /// isOrderBy/context form, and a string first argument selects the orderBy/sqlText form.
        /// </summary>
        EntityList<MMUseData> GetAll();
        EntityList<MMUseData> GetAll(int? otherConnectionStringIndex);
        EntityList<MMUseData> GetAll(bool isOrderBy, string context);
        EntityList<MMUseData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMUseData> GetAll(string orderBy, string sqlText);
        EntityList<MMUseData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<MMUseData> Get(string whereClause);
        EntityList<MMUseData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MMUseData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MMUseData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMUseData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MMUseData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Passing null as the second argument matches both the int? and string overloads and does
        /// not compile without a cast.
        /// </summary>
        MMUseData GetByPrimaryKey(string useid);
        MMUseData GetByPrimaryKey(string useid, int? otherConnectionStringIndex);
        MMUseData GetByPrimaryKey(string useid, string sqlText);
        MMUseData GetByPrimaryKey(string useid, string sqlText, int? otherConnectionStringIndex);
    }
}
