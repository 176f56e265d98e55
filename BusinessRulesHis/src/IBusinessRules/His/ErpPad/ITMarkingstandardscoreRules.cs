/*
 * Declares operations for TMarkingstandardscoreData records, which are addressed by the pair
 * standardid and stencilid. It has only the shared ErpPad layout: writes on one entity or an
 * EntityList, GetAll and Get readers, and a primary-key lookup. Each of these is paired with a
 * form that adds a trailing nullable otherConnectionStringIndex. It has no DataSet queries, so it
 * imports no System.Data.
 */
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TMarkingstandardscoreRules: its public members, as the facades call them.
    /// </summary>
    public interface ITMarkingstandardscoreRules
    {
        /// <summary>
        /// The single-entity write returns int and the list forms return void, so only the
        /// single-entity form gives a value back.
        /// </summary>
        int Insert(TMarkingstandardscoreData entity);
        int Insert(TMarkingstandardscoreData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TMarkingstandardscoreData> list);
        void Insert(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex);

        int Update(TMarkingstandardscoreData entity);
        int Update(TMarkingstandardscoreData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TMarkingstandardscoreData> list);
        void Update(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order is standardid then stencilid. Both are strings, so swapped arguments
        /// compile and must be guarded by the caller.
        /// </summary>
        int Delete(string standardid, string stencilid);
        int Delete(string standardid, string stencilid, int? otherConnectionStringIndex);
        /// <summary>
        /// With one argument, Delete is overloaded on entity and list, so a bare null matches both
        /// and must be cast.
        /// </summary>
        int Delete(TMarkingstandardscoreData entity);
        int Delete(TMarkingstandardscoreData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TMarkingstandardscoreData> list);
        void Delete(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex);

        void Save(TMarkingstandardscoreData entity);
        void Save(TMarkingstandardscoreData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TMarkingstandardscoreData> list);
        void Save(EntityList<TMarkingstandardscoreData> list, int? otherConnectionStringIndex);

        EntityList<TMarkingstandardscoreData> GetAll();
        EntityList<TMarkingstandardscoreData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument selects the isOrderBy/context form, and a string first argument
        /// selects the orderBy/sqlText form.
        /// </summary>
        EntityList<TMarkingstandardscoreData> GetAll(bool isOrderBy , string context);
        EntityList<TMarkingstandardscoreData> GetAll(bool isOrderBy , string context, int? otherConnectionStringIndex);
        EntityList<TMarkingstandardscoreData> GetAll(string orderBy, string sqlText);
        EntityList<TMarkingstandardscoreData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TMarkingstandardscoreData> Get(string whereClause);
        EntityList<TMarkingstandardscoreData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy , string context);
        EntityList<TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy , string context, int? otherConnectionStringIndex);
        EntityList<TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order here is the same as in Delete. The sqlText overload takes three strings in
        /// a row, so the compiler cannot catch a misplaced argument.
        /// </summary>
        TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid);
        TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, int? otherConnectionStringIndex);
        TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, string sqlText);
        TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, string sqlText, int? otherConnectionStringIndex);
    }
}
