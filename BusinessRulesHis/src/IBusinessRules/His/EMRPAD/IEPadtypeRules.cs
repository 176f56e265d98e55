/*
 * Declares the operations on EPadtypeData records keyed by a single padnameid string: writes on
 * one entity or an EntityList, deletes by key or entity, list reads and a lookup by key. Each
 * standard operation has forms with and without a nullable otherConnectionStringIndex, and
 * GetAllPadType adds a read that only has the connection-index form.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadtypeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadtypeRules
    {
        int Insert(EPadtypeData entity);
        int Insert(EPadtypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadtypeData> list);
        void Insert(EntityList<EPadtypeData> list, int? otherConnectionStringIndex);

        int Update(EPadtypeData entity);
        int Update(EPadtypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadtypeData> list);
        void Update(EntityList<EPadtypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(null) matches both the string key form and the entity form and does not compile;
        /// give the null a type.
        /// </summary>
        int Delete(string padnameid);
        int Delete(string padnameid, int? otherConnectionStringIndex);
        int Delete(EPadtypeData entity);
        int Delete(EPadtypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadtypeData> list);
        void Delete(EntityList<EPadtypeData> list, int? otherConnectionStringIndex);

        void Save(EPadtypeData entity);
        void Save(EPadtypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadtypeData> list);
        void Save(EntityList<EPadtypeData> list, int? otherConnectionStringIndex);

        EntityList<EPadtypeData> GetAll();
        EntityList<EPadtypeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// Passing a bool selects the isOrderBy/context form, and passing a string selects the
        /// orderBy/sqlText form below.
        /// </summary>
        EntityList<EPadtypeData> GetAll(bool isOrderBy, string context);
        EntityList<EPadtypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadtypeData> GetAll(string orderBy, string sqlText);
        EntityList<EPadtypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadtypeData> Get(string whereClause);
        EntityList<EPadtypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EPadtypeData GetByPrimaryKey(string padnameid);
        EPadtypeData GetByPrimaryKey(string padnameid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null for the second argument is ambiguous between this sqlText form and the
        /// int? form above.
        /// </summary>
        EPadtypeData GetByPrimaryKey(string padnameid, string sqlText);
        EPadtypeData GetByPrimaryKey(string padnameid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes no filter argument; the connection index must still be passed, even if it is null.
        /// </summary>
        EntityList<EPadtypeData> GetAllPadType(int? otherConnectionStringIndex);
    }
}
