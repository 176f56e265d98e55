/*
 * Declares the operations on SHashconfigData records, and unlike the other contracts here it has
 * no key-taking member. Delete() and GetByPrimaryKey() take no parameters, and the other deletes
 * take an entity or an EntityList. The inserts, updates, saves and queries come in pairs, with and
 * without a trailing nullable int otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by SHashconfigRules: its public members, as the facades call them.
    /// </summary>
    public interface ISHashconfigRules
    {
        /// <summary>
        /// Single-record Insert and Update return int, while the EntityList forms return void.
        /// </summary>
        int Insert(SHashconfigData entity);
        int Insert(SHashconfigData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<SHashconfigData> list);
        void Insert(EntityList<SHashconfigData> list, int? otherConnectionStringIndex);

        int Update(SHashconfigData entity);
        int Update(SHashconfigData entity, int? otherConnectionStringIndex);
        void Update(EntityList<SHashconfigData> list);
        void Update(EntityList<SHashconfigData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(entity, int?) is declared further down, next to Delete(). All of these are
        /// overloads of one method name, so their order here has no effect.
        /// </summary>
        int Delete(SHashconfigData entity);
        void Delete(EntityList<SHashconfigData> list);
        void Delete(EntityList<SHashconfigData> list, int? otherConnectionStringIndex);

        void Save(SHashconfigData entity);
        void Save(SHashconfigData entity, int? otherConnectionStringIndex);
        void Save(EntityList<SHashconfigData> list);
        void Save(EntityList<SHashconfigData> list, int? otherConnectionStringIndex);

        EntityList<SHashconfigData> GetAll();
        EntityList<SHashconfigData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) are told apart only by the first
        /// argument's type, bool or string.
        /// </summary>
        EntityList<SHashconfigData> GetAll(bool isOrderBy, string context);
        EntityList<SHashconfigData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<SHashconfigData> GetAll(string orderBy, string sqlText);
        EntityList<SHashconfigData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<SHashconfigData> Get(string whereClause);
        EntityList<SHashconfigData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<SHashconfigData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<SHashconfigData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<SHashconfigData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<SHashconfigData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes no arguments yet returns an int. No row, key or connection index is passed to it.
        /// </summary>
        int Delete();
        int Delete(SHashconfigData entity, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one SHashconfigData with no key, filter or connection-index argument.
        /// </summary>
        SHashconfigData GetByPrimaryKey();
    }
}
