/*
 * Declares the operations on TOperatorData records keyed by an operatorid string: writes and
 * deletes on one entity or an EntityList, list reads and a key lookup, each with and without a
 * nullable otherConnectionStringIndex. GetOperatorPostByPrimaryKey adds a second single-record
 * read with the same parameters as the longest GetByPrimaryKey.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by TOperatorRules: its public members, as the facades call them.
    /// </summary>
    public interface ITOperatorRules
    {
        int Insert(TOperatorData entity);
        int Insert(TOperatorData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TOperatorData> list);
        void Insert(EntityList<TOperatorData> list, int? otherConnectionStringIndex);

        int Update(TOperatorData entity);
        int Update(TOperatorData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TOperatorData> list);
        void Update(EntityList<TOperatorData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(null) matches both the string key form and the entity form, so it does not
        /// compile without a typed null.
        /// </summary>
        int Delete(string operatorid);
        int Delete(string operatorid, int? otherConnectionStringIndex);
        int Delete(TOperatorData entity);
        int Delete(TOperatorData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TOperatorData> list);
        void Delete(EntityList<TOperatorData> list, int? otherConnectionStringIndex);

        void Save(TOperatorData entity);
        void Save(TOperatorData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TOperatorData> list);
        void Save(EntityList<TOperatorData> list, int? otherConnectionStringIndex);

        EntityList<TOperatorData> GetAll();
        EntityList<TOperatorData> GetAll(int? otherConnectionStringIndex);
        EntityList<TOperatorData> GetAll(bool isOrderBy, string context);
        EntityList<TOperatorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TOperatorData> GetAll(string orderBy, string sqlText);
        EntityList<TOperatorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TOperatorData> Get(string whereClause);
        EntityList<TOperatorData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TOperatorData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TOperatorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TOperatorData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TOperatorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        TOperatorData GetByPrimaryKey(string operatorid);
        TOperatorData GetByPrimaryKey(string operatorid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null for the second argument is ambiguous between this sqlText form and the
        /// int? form above.
        /// </summary>
        TOperatorData GetByPrimaryKey(string operatorid, string sqlText);
        TOperatorData GetByPrimaryKey(string operatorid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// This has exactly the same parameter list and return type as the four-argument
        /// GetByPrimaryKey, so only the method name tells the two apart. Calling the wrong one
        /// still compiles and returns a TOperatorData.
        /// </summary>
        TOperatorData GetOperatorPostByPrimaryKey(string operatorid, string sqlText, int? otherConnectionStringIndex);
    }
}
