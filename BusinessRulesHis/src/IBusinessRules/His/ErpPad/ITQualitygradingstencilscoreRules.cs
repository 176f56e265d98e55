/*
 * Declares operations for TQualitygradingstencilscoreData records, which are keyed by a single
 * string stencilid. Beyond the shared ErpPad layout of writes, readers and a key lookup, it adds a
 * lookup by projectName and a list lookup by inHosID. Unlike the extra queries in the other ErpPad
 * contracts, both of these keep the pairing with a nullable otherConnectionStringIndex. All
 * results are typed entities or an EntityList, and none is a DataSet.
 */
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TQualitygradingstencilscoreRules: its public members, as the facades call them.
    /// </summary>
    public interface ITQualitygradingstencilscoreRules
    {
        /// <summary>
        /// The single-entity write returns int and the list forms return void.
        /// </summary>
        int Insert(TQualitygradingstencilscoreData entity);
        int Insert(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TQualitygradingstencilscoreData> list);
        void Insert(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex);

        int Update(TQualitygradingstencilscoreData entity);
        int Update(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TQualitygradingstencilscoreData> list);
        void Update(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete by stencilid has the same one-argument shape as the entity and list overloads, so
        /// a bare null is ambiguous.
        /// </summary>
        int Delete(string stencilid);
        int Delete(string stencilid, int? otherConnectionStringIndex);
        int Delete(TQualitygradingstencilscoreData entity);
        int Delete(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TQualitygradingstencilscoreData> list);
        void Delete(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex);

        void Save(TQualitygradingstencilscoreData entity);
        void Save(TQualitygradingstencilscoreData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TQualitygradingstencilscoreData> list);
        void Save(EntityList<TQualitygradingstencilscoreData> list, int? otherConnectionStringIndex);

        EntityList<TQualitygradingstencilscoreData> GetAll();
        EntityList<TQualitygradingstencilscoreData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument selects the isOrderBy/context form, and a string first argument
        /// selects the orderBy/sqlText form.
        /// </summary>
        EntityList<TQualitygradingstencilscoreData> GetAll(bool isOrderBy, string context);
        EntityList<TQualitygradingstencilscoreData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText);
        EntityList<TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TQualitygradingstencilscoreData> Get(string whereClause);
        EntityList<TQualitygradingstencilscoreData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TQualitygradingstencilscoreData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TQualitygradingstencilscoreData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(stencilid, null) matches both the string sqlText form and the int? form,
        /// so a typed second argument is required.
        /// </summary>
        TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid);
        TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, int? otherConnectionStringIndex);
        TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText);
        TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a single entity rather than a list, so this contract yields at most one record
        /// for a projectName.
        /// </summary>
        TQualitygradingstencilscoreData GetByProjectName(string projectName);
        TQualitygradingstencilscoreData GetByProjectName(string projectName,int? otherConnectionStringIndex);

        /// <summary>
        /// Returns an EntityList for an inHosID, so one inHosID can give many score entries.
        /// ITScoreinfoRules.GetByInHosID returns one entity instead.
        /// </summary>
        EntityList<TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID);
        EntityList<TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID, int? otherConnectionStringIndex);
    }
}
