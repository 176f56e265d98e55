/*
 * Declares the operations on ESourceData records keyed by two strings, gradeid then padnameid:
 * writes and deletes on one entity or an EntityList, list reads and a key lookup. Each operation
 * has forms with and without a nullable otherConnectionStringIndex, and there are no custom
 * queries.
 */
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by ESourceRules: its public members, as the facades call them.
    /// </summary>
    public interface IESourceRules
    {
        int Insert(ESourceData entity);
        int Insert(ESourceData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<ESourceData> list);
        void Insert(EntityList<ESourceData> list, int? otherConnectionStringIndex);

        int Update(ESourceData entity);
        int Update(ESourceData entity, int? otherConnectionStringIndex);
        void Update(EntityList<ESourceData> list);
        void Update(EntityList<ESourceData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Both key parts are strings, so a call with padnameid and gradeid swapped compiles;
        /// Delete and GetByPrimaryKey expect gradeid first.
        /// </summary>
        int Delete(string gradeid, string padnameid);
        int Delete(string gradeid, string padnameid, int? otherConnectionStringIndex);
        int Delete(ESourceData entity);
        int Delete(ESourceData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<ESourceData> list);
        void Delete(EntityList<ESourceData> list, int? otherConnectionStringIndex);

        void Save(ESourceData entity);
        void Save(ESourceData entity, int? otherConnectionStringIndex);
        void Save(EntityList<ESourceData> list);
        void Save(EntityList<ESourceData> list, int? otherConnectionStringIndex);

        EntityList<ESourceData> GetAll();
        EntityList<ESourceData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument selects this isOrderBy/context form, and a string selects the
        /// orderBy/sqlText form.
        /// </summary>
        EntityList<ESourceData> GetAll(bool isOrderBy, string context);
        EntityList<ESourceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ESourceData> GetAll(string orderBy, string sqlText);
        EntityList<ESourceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<ESourceData> Get(string whereClause);
        EntityList<ESourceData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ESourceData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ESourceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        ESourceData GetByPrimaryKey(string gradeid, string padnameid);
        ESourceData GetByPrimaryKey(string gradeid, string padnameid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null as the third argument is ambiguous between this sqlText form and the int?
        /// form, so cast it.
        /// </summary>
        ESourceData GetByPrimaryKey(string gradeid, string padnameid, string sqlText);
        ESourceData GetByPrimaryKey(string gradeid, string padnameid, string sqlText, int? otherConnectionStringIndex);
    }
}
