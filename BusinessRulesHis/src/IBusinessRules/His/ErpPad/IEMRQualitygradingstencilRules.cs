/*
 * Declares operations on EMRQualitygradingstencilData records keyed by a string stencilid. On top
 * of the usual writes and queries, it adds an int Max with no arguments, two lookups by project
 * name, and a GetCaseScore query on a free where string. Every member that lacks the index, the
 * extra ones included, is paired with a form that adds a nullable int otherConnectionStringIndex.
 */
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by EMRQualitygradingstencilRules: its public members, as the facades call them.
    /// </summary>
    public interface IEMRQualitygradingstencilRules
    {
        int Insert(EMRQualitygradingstencilData entity);
        int Insert(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EMRQualitygradingstencilData> list);
        void Insert(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex);

        int Update(EMRQualitygradingstencilData entity);
        int Update(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EMRQualitygradingstencilData> list);
        void Update(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deletion by key takes the same string stencilid as GetByPrimaryKey, and it returns an
        /// int like the entity form.
        /// </summary>
        int Delete(string stencilid);
        int Delete(string stencilid, int? otherConnectionStringIndex);
        int Delete(EMRQualitygradingstencilData entity);
        int Delete(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EMRQualitygradingstencilData> list);
        void Delete(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex);

        void Save(EMRQualitygradingstencilData entity);
        void Save(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EMRQualitygradingstencilData> list);
        void Save(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex);

        EntityList<EMRQualitygradingstencilData> GetAll();
        EntityList<EMRQualitygradingstencilData> GetAll(int? otherConnectionStringIndex);
        EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context);
        EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText);
        EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EMRQualitygradingstencilData> Get(string whereClause);
        EntityList<EMRQualitygradingstencilData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EMRQualitygradingstencilData GetByPrimaryKey(string stencilid);
        EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null literal as the second argument is ambiguous between this string sqlText form and
        /// the int? form, so it needs a cast.
        /// </summary>
        EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText);
        EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Max takes no key or filter, unlike the Max in the marking-standard rules, which is given
        /// a StencilID.
        /// </summary>
        int Max();
        int Max(int? otherConnectionStringIndex);

        /// <summary>
        /// Project name has two queries that take the same string. This one returns a single
        /// record, and GetCountByProjectName below returns an int.
        /// </summary>
        EMRQualitygradingstencilData GetByProjectName(string projectName);
        EMRQualitygradingstencilData GetByProjectName(string projectName, int? otherConnectionStringIndex);

        int GetCountByProjectName(string projectName);
        int GetCountByProjectName(string projectName, int? otherConnectionStringIndex);

        /// <summary>
        /// GetCaseScore takes its condition in a parameter named where and returns a list of
        /// stencil records rather than a number.
        /// </summary>
        EntityList<EMRQualitygradingstencilData> GetCaseScore(string where);
        EntityList<EMRQualitygradingstencilData> GetCaseScore(string where, int? otherConnectionStringIndex);
    }
}
