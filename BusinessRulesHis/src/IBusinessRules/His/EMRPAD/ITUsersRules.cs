/*
 * Declares the operations that callers rely on for TUsersData records. These cover inserting,
 * updating, deleting and saving, listing with a filter or an ordering, lookup by the string userid
 * key, and one extra query, GetMainDoctor. Most operations come as a pair, and the second form
 * adds a nullable int, otherConnectionStringIndex, so a caller may pass null there. Single-entity
 * writes return an int, while the EntityList forms return void.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by TUsersRules: its public members, as the facades call them.
    /// </summary>
    public interface ITUsersRules
    {
        /// <summary>
        /// Only the single-entity Insert returns an int. The EntityList overloads below return
        /// nothing, so a caller that wants a result per row can get one only from this form.
        /// </summary>
        int Insert(TUsersData entity);
        int Insert(TUsersData entity,int? otherConnectionStringIndex);
        void Insert(SystemFramework.NewCommon.EntityList<TUsersData> list);
        void Insert(SystemFramework.NewCommon.EntityList<TUsersData> list ,int? otherConnectionStringIndex);

        int Update(TUsersData entity);
        int Update(TUsersData entity ,int? otherConnectionStringIndex);
        void Update(SystemFramework.NewCommon.EntityList<TUsersData> list);
        void Update(SystemFramework.NewCommon.EntityList<TUsersData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Deletion can be requested by the bare userid or by a whole TUsersData. Both return an
        /// int, while the list form returns void.
        /// </summary>
        int Delete(string userid);
        int Delete(string userid,int? otherConnectionStringIndex);
        int Delete(TUsersData entity);
        int Delete(TUsersData entity,int? otherConnectionStringIndex);
        void Delete(SystemFramework.NewCommon.EntityList<TUsersData> list);
        void Delete(SystemFramework.NewCommon.EntityList<TUsersData> list,int? otherConnectionStringIndex);

        void Save(TUsersData entity);
        void Save(TUsersData entity,int? otherConnectionStringIndex);
        void Save(SystemFramework.NewCommon.EntityList<TUsersData> list);
        void Save(SystemFramework.NewCommon.EntityList<TUsersData> list,int? otherConnectionStringIndex);

        SystemFramework.NewCommon.EntityList<TUsersData> GetAll();
        SystemFramework.NewCommon.EntityList<TUsersData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll forms differ only in the type of their first parameter: bool
        /// isOrderBy here, string orderBy below. A bool cannot be null, so GetAll(null, text) binds
        /// to the string overload.
        /// </summary>
        SystemFramework.NewCommon.EntityList<TUsersData> GetAll(bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<TUsersData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<TUsersData> GetAll(string orderBy,string sqlText);
        SystemFramework.NewCommon.EntityList<TUsersData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex);

        SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause);
        SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause, bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause,string orderBy,string sqlText);
        SystemFramework.NewCommon.EntityList<TUsersData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex);

        TUsersData GetByPrimaryKey(string userid);
        TUsersData GetByPrimaryKey(string userid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null literal as the second argument does not compile. It converts both to int? and to
        /// string, so GetByPrimaryKey(id, null) is ambiguous between the two-parameter overloads
        /// and needs a cast such as (int?)null.
        /// </summary>
        TUsersData GetByPrimaryKey(string userid, string sqlText);
        TUsersData GetByPrimaryKey(string userid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetMainDoctor has no overload without the index, so every call passes it explicitly.
        /// Null is allowed because the type is int?. It takes raw sqlText and returns a list, not a
        /// single user.
        /// </summary>
        EntityList<TUsersData> GetMainDoctor(string sqlText, int? otherConnectionStringIndex);
    }
}
