/*
 * Declares the members a rules class for YBMedicaretypeData must implement: writes and Save for
 * one entity or an EntityList, GetAll and Get listings, and lookup by the string lid. Each is
 * declared in a plain form and in a form with an extra int? otherConnectionStringIndex. No other
 * methods are declared.
 */
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMedicaretypeRules.
    /// </summary>
    public interface IYBMedicaretypeRules
    {
        /// <summary>
        /// This returns int for a single entity, while the EntityList overloads two lines down
        /// return void.
        /// </summary>
        int Insert(YBMedicaretypeData entity);
        int Insert(YBMedicaretypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMedicaretypeData> list);
        void Insert(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex);
        int Update(YBMedicaretypeData entity);
        int Update(YBMedicaretypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMedicaretypeData> list);
        void Update(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Keyed by the string lid; a null literal here can also match the entity and EntityList
        /// overloads, so cast it to string to reach this one.
        /// </summary>
        int Delete(string lid);
        int Delete(string lid, int? otherConnectionStringIndex);
        int Delete(YBMedicaretypeData entity);
        int Delete(YBMedicaretypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMedicaretypeData> list);
        void Delete(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex);
        void Save(YBMedicaretypeData entity);
        void Save(YBMedicaretypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMedicaretypeData> list);
        void Save(EntityList<YBMedicaretypeData> list, int? otherConnectionStringIndex);
        EntityList<YBMedicaretypeData> GetAll();
        EntityList<YBMedicaretypeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// Passing a bool first selects this overload, and passing a string or null first selects
        /// the orderBy/sqlText one.
        /// </summary>
        EntityList<YBMedicaretypeData> GetAll(bool isOrderBy, string context);
        EntityList<YBMedicaretypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMedicaretypeData> GetAll(string orderBy, string sqlText);
        EntityList<YBMedicaretypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMedicaretypeData> Get(string whereClause);
        EntityList<YBMedicaretypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMedicaretypeData GetByPrimaryKey(string lid);
        YBMedicaretypeData GetByPrimaryKey(string lid, int? otherConnectionStringIndex);
        /// <summary>
        /// Because both this overload and the int? one accept null in second place,
        /// GetByPrimaryKey(lid, null) needs a cast to compile.
        /// </summary>
        YBMedicaretypeData GetByPrimaryKey(string lid, string sqlText);
        YBMedicaretypeData GetByPrimaryKey(string lid, string sqlText, int? otherConnectionStringIndex);
    }
}
