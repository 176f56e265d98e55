/*
 * Declares the contract for reading and writing DeathregistData entities keyed by an inhosid
 * string. The members fall into groups for insert, update, delete, save, list queries and
 * single-key lookup. Every member comes as a pair, and the second of each pair adds a trailing
 * int? otherConnectionStringIndex. An implementer must supply both forms, and a caller picks one
 * by argument count. Each write has a single-entity form that returns an int and an EntityList
 * form that returns nothing.
 */
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Inpatient
{
    /// <summary>
    /// The public members of BusinessRules.His.Inpatient.DeathregistRules.
    /// </summary>
    public interface IDeathregistRules
    {
        /// <summary>
        /// Only the single-entity writes return an int, so code that needs a value for each entity
        /// must call this form once per entity instead of using the list form.
        /// </summary>
        int Insert(EntityData.His.Inpatient.DeathregistData entity);
        int Insert(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.Inpatient.DeathregistData> list);
        void Insert(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex);
        int Update(EntityData.His.Inpatient.DeathregistData entity);
        int Update(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.Inpatient.DeathregistData> list);
        void Update(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Passing a bare null literal here does not compile, because this string overload and the
        /// DeathregistData overload both accept null and neither is more specific; cast the null,
        /// as (string)null, to choose one.
        /// </summary>
        int Delete(string inhosid);
        int Delete(string inhosid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.Inpatient.DeathregistData entity);
        int Delete(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.Inpatient.DeathregistData> list);
        void Delete(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save returns nothing even in its single-entity form, unlike Insert, Update and Delete.
        /// </summary>
        void Save(EntityData.His.Inpatient.DeathregistData entity);
        void Save(EntityData.His.Inpatient.DeathregistData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.Inpatient.DeathregistData> list);
        void Save(EntityList<EntityData.His.Inpatient.DeathregistData> list, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Inpatient.DeathregistData> GetAll();
        EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// There are two GetAll shapes with two arguments: a bool plus a string here, and two
        /// strings below. Because bool cannot be null, a bool first argument always selects this
        /// one.
        /// </summary>
        EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(bool isOrderBy,string context);
        EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause);
        EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(key, null) is ambiguous between the int? form and the string sqlText
        /// form below, since both accept null. The second argument must be cast to pick one.
        /// </summary>
        EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid);
        EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid, int? otherConnectionStringIndex);
        EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid, string sqlText);
        EntityData.His.Inpatient.DeathregistData GetByPrimaryKey(string inhosid, string sqlText, int? otherConnectionStringIndex);
    }
}
