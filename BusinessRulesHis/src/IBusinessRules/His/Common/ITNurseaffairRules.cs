/*
 * Declares the operations on TNurseaffairData records keyed by a string nurseaffairid: writes for
 * one record or an EntityList, unfiltered and where-clause queries with optional ordering
 * arguments, key lookups, and one extra lookup by name. Each CRUD and query member pairs with an
 * overload that adds a trailing nullable int otherConnectionStringIndex; the name lookup has no
 * such pair.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TNurseaffairRules: its public members, as the facades call them.
    /// </summary>
    public interface ITNurseaffairRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return int, while the EntityList forms and every
        /// Save return void.
        /// </summary>
        int Insert(TNurseaffairData entity);
        int Insert(TNurseaffairData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TNurseaffairData> list);
        void Insert(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex);

        int Update(TNurseaffairData entity);
        int Update(TNurseaffairData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TNurseaffairData> list);
        void Update(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(string) and Delete(TNurseaffairData) share a name and are chosen by the
        /// argument's static type.
        /// </summary>
        int Delete(string nurseaffairid);
        int Delete(string nurseaffairid, int? otherConnectionStringIndex);
        int Delete(TNurseaffairData entity);
        int Delete(TNurseaffairData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TNurseaffairData> list);
        void Delete(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex);

        void Save(TNurseaffairData entity);
        void Save(TNurseaffairData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TNurseaffairData> list);
        void Save(EntityList<TNurseaffairData> list, int? otherConnectionStringIndex);

        EntityList<TNurseaffairData> GetAll();
        EntityList<TNurseaffairData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) take the same number of arguments, and
        /// only the first argument's type, bool or string, selects between them.
        /// </summary>
        EntityList<TNurseaffairData> GetAll(bool isOrderBy,string context);
        EntityList<TNurseaffairData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TNurseaffairData> GetAll(string orderBy,string sqlText);
        EntityList<TNurseaffairData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TNurseaffairData> Get(string whereClause);
        EntityList<TNurseaffairData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// Get follows the same rule with a leading whereClause, so its second argument's type
        /// chooses the overload.
        /// </summary>
        EntityList<TNurseaffairData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TNurseaffairData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TNurseaffairData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TNurseaffairData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(id, null) is ambiguous between the int? and string sqlText overloads.
        /// Cast the null to the type you mean.
        /// </summary>
        TNurseaffairData GetByPrimaryKey(string nurseaffairid);
        TNurseaffairData GetByPrimaryKey(string nurseaffairid, int? otherConnectionStringIndex);
        TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText);
        TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Looks up one record by a name string instead of the nurseaffairid key. It has no
        /// connection-index overload.
        /// </summary>
        TNurseaffairData GetByNurseaffairName(string nurseaffairName);
    }
}
