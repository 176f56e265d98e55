/*
 * Declares the standard create, read, update, delete and save calls for HTendtimeData records,
 * keyed by the string tendtimeid, in the same shape as the other rules contracts here. Each call
 * has a twin that takes a nullable otherConnectionStringIndex. The query methods differ by what
 * else the caller passes: only a where clause, an isOrderBy flag with a context string, or an
 * orderBy string with sqlText.
 */
using SystemFramework.NewCommon;
using EntityData.His.Doctor;

namespace IBusinessRules.His.Doctor
{
    /// <summary>
    /// Contract implemented by HTendtimeRules: its public members, as the facades call them.
    /// </summary>
    public interface IHTendtimeRules
    {
        int Insert(HTendtimeData entity);
        int Insert(HTendtimeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<HTendtimeData> list);
        void Insert(EntityList<HTendtimeData> list, int? otherConnectionStringIndex);

        int Update(HTendtimeData entity);
        int Update(HTendtimeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<HTendtimeData> list);
        void Update(EntityList<HTendtimeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by tendtimeid and deleting by entity are parallel routes. Only the
        /// single-record forms return an int; the EntityList forms at the end of this group return
        /// nothing.
        /// </summary>
        int Delete(string tendtimeid);
        int Delete(string tendtimeid, int? otherConnectionStringIndex);
        int Delete(HTendtimeData entity);
        int Delete(HTendtimeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<HTendtimeData> list);
        void Delete(EntityList<HTendtimeData> list, int? otherConnectionStringIndex);

        void Save(HTendtimeData entity);
        void Save(HTendtimeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<HTendtimeData> list);
        void Save(EntityList<HTendtimeData> list, int? otherConnectionStringIndex);

        EntityList<HTendtimeData> GetAll();
        EntityList<HTendtimeData> GetAll(int? otherConnectionStringIndex);
        EntityList<HTendtimeData> GetAll(bool isOrderBy, string context);
        EntityList<HTendtimeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HTendtimeData> GetAll(string orderBy, string sqlText);
        EntityList<HTendtimeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get takes its filter as one whereClause string, so the caller writes the condition text.
        /// The contract has no parameter list for values.
        /// </summary>
        EntityList<HTendtimeData> Get(string whereClause);
        EntityList<HTendtimeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<HTendtimeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<HTendtimeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HTendtimeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<HTendtimeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(tendtimeid, null) does not compile, because null fits both the int? and
        /// the string second parameter of the overloads that follow.
        /// </summary>
        HTendtimeData GetByPrimaryKey(string tendtimeid);
        HTendtimeData GetByPrimaryKey(string tendtimeid, int? otherConnectionStringIndex);
        HTendtimeData GetByPrimaryKey(string tendtimeid, string sqlText);
        HTendtimeData GetByPrimaryKey(string tendtimeid, string sqlText, int? otherConnectionStringIndex);
    }
}
